#!/usr/bin/env python3
"""Writes the placeholder content the game loads, in the forms MonoGame DesktopGL reads at run time:
.xnb files under Content/, the XACT banks under Content/Audio/, the songs' Ogg files and the garden
tours under Garden/. The art is missing, so pictures are plain colours, models are unit cubes and
sounds are silent. Fonts are built once with the served content tool (see README) and kept as they
are. Run from the project root: python3 tools/make_content.py (needs oggenc from vorbis-tools)."""
import math, os, struct, subprocess, tempfile, wave, zlib

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..')
CONTENT = os.path.join(ROOT, 'Content')
GARDEN = os.path.join(ROOT, 'Garden')

# ---------------------------------------------------------------- XNB container
def s7(n):
    out = b''
    while True:
        b = n & 0x7F
        n >>= 7
        if n:
            out += bytes([b | 0x80])
        else:
            return out + bytes([b])

def xstr(s):
    b = s.encode('utf-8')
    return s7(len(b)) + b

def write_xnb(name, readers, body, shared=()):
    data = s7(len(readers)) + b''.join(xstr(r) + struct.pack('<i', 0) for r in readers)
    data += s7(len(shared)) + body + b''.join(shared)
    blob = b'XNBd' + bytes([5, 0]) + struct.pack('<I', len(data) + 10) + data
    path = os.path.join(CONTENT, *name.split('\\')) + '.xnb'
    os.makedirs(os.path.dirname(path), exist_ok=True)
    open(path, 'wb').write(blob)

def reader(n, asm='Microsoft.Xna.Framework.Graphics'):
    return 'Microsoft.Xna.Framework.Content.%s, %s' % (n, asm)

# ---------------------------------------------------------------- pictures
def texture_body(w, h, pixels):
    return s7(1) + struct.pack('<iiii', 0, w, h, 1) + struct.pack('<i', len(pixels)) + pixels

def texture(name, w, h, rgba=None, pixel=None):
    if pixel is None:
        pixels = bytes(rgba) * (w * h)
    else:
        pixels = b''.join(bytes(pixel(x, y)) for y in range(h) for x in range(w))
    write_xnb(name, [reader('Texture2DReader')], texture_body(w, h, pixels))

def colour_of(name):
    c = zlib.crc32(name.encode())
    return (96 + c % 160, 96 + (c >> 8) % 160, 96 + (c >> 16) % 160, 255)

def height_map(name):
    # Row 0 is the colour key (key i means height i*100); every grid point uses key 0: flat ground.
    keys = [(40 + 20 * i, 120, 40, 255) for i in range(10)]
    texture(name, 31, 32, pixel=lambda x, y: keys[x] if y == 0 and x < 10 else (keys[0] if y else (0, 0, 0, 255)))

def data_map(name, marks=()):
    texture(name, 31, 32, pixel=lambda x, y: marks.get((y, x), (255, 255, 255, 255)) if marks else (255, 255, 255, 255))

def world_texture(name, ground):
    # 16 columns of 128 pixels, two bands; a darker edge shows each tile.
    def px(x, y):
        edge = x % 128 < 4 or y % 16 < 1
        r, g, b = ground if y < 16 else (ground[1], ground[0], ground[2])
        f = 0.7 if edge else 1.0
        return (int(r * f), int(g * f), int(b * f), 255)
    texture(name, 2048, 32, pixel=px)

# ---------------------------------------------------------------- models
FACES = [((1, 0, 0), (0, 1, 0)), ((-1, 0, 0), (0, 1, 0)), ((0, 1, 0), (0, 0, 1)),
         ((0, -1, 0), (0, 0, 1)), ((0, 0, 1), (0, 1, 0)), ((0, 0, -1), (0, 1, 0))]

def cube():
    """A unit cube about the origin: positions, normals, texture coordinates; front faces wound
    clockwise as seen from outside, as XNA culls counter-clockwise ones."""
    verts, idx = b'', []
    for n, up in FACES:
        side = (up[1] * n[2] - up[2] * n[1], up[2] * n[0] - up[0] * n[2], up[0] * n[1] - up[1] * n[0])
        base = len(idx) // 6 * 4
        for su, sv, u, v in ((-1, 1, 0, 0), (1, 1, 1, 0), (1, -1, 1, 1), (-1, -1, 0, 1)):
            p = [0.5 * (n[i] + su * side[i] + sv * up[i]) for i in range(3)]
            verts += struct.pack('<8f', *p, *n, u, v)
        a, b, c, d = base, base + 1, base + 2, base + 3
        # Wind the quad so that (b-a)x(c-a) points inward: clockwise seen from outside.
        pa = [n[i] - side[i] + up[i] for i in range(3)]
        pb = [n[i] + side[i] + up[i] for i in range(3)]
        pc = [n[i] + side[i] - up[i] for i in range(3)]
        e1 = [pb[i] - pa[i] for i in range(3)]
        e2 = [pc[i] - pa[i] for i in range(3)]
        cr = (e1[1] * e2[2] - e1[2] * e2[1], e1[2] * e2[0] - e1[0] * e2[2], e1[0] * e2[1] - e1[1] * e2[0])
        if sum(cr[i] * n[i] for i in range(3)) < 0:
            idx += [a, b, c, a, c, d]
        else:
            idx += [a, c, b, a, d, c]
    return verts, idx

MODEL_READERS = [reader('ModelReader'), reader('VertexDeclarationReader'), reader('VertexBufferReader'),
                 reader('IndexBufferReader'), reader('BasicEffectReader')]

def model_body(meshes, first):
    """The Model reader's layout; 'first' is the type-reader id of ModelReader in the file."""
    verts, idx = cube()
    vb_id, ib_id, fx_id = first + 2, first + 3, first + 4
    body = s7(first) + struct.pack('<I', 1) + b'\x00' + struct.pack('<16f', 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1)
    body += b'\x00' + struct.pack('<I', 0)                     # bone 0: no parent, no children
    body += struct.pack('<i', meshes)
    for m in range(meshes):
        body += b'\x00' + b'\x01' + struct.pack('<4f', 0, 0, 0, math.sqrt(0.75)) + b'\x00'
        body += struct.pack('<i', 1) + struct.pack('<4i', 0, 24, 0, 12) + b'\x00'
        body += s7(1) + s7(2) + s7(3)                          # shared vertex, index buffer, effect
    body += b'\x01' + b'\x00'                                  # root bone 0, no tag
    decl = struct.pack('<ii', 32, 3) + struct.pack('<4i', 0, 2, 0, 0) + struct.pack('<4i', 12, 2, 3, 0) + struct.pack('<4i', 24, 1, 2, 0)
    shared = [s7(vb_id) + decl + struct.pack('<I', 24) + verts,
              s7(ib_id) + b'\x01' + struct.pack('<i', len(idx) * 2) + struct.pack('<%dH' % len(idx), *idx),
              s7(fx_id) + xstr('../Menues/white') + struct.pack('<3f', 1, 1, 1) + struct.pack('<3f', 0, 0, 0)
              + struct.pack('<3f', 0, 0, 0) + struct.pack('<ff', 16, 1) + b'\x00']
    return body, shared

def model(name, meshes=1):
    body, shared = model_body(meshes, 1)
    write_xnb(name, MODEL_READERS, body, shared)

def instanced_model(name):
    body, shared = model_body(1, 2)
    write_xnb(name, ['PolyWobble.InstancedModelReader, PolyWobble'] + MODEL_READERS, s7(1) + body, shared)

# ---------------------------------------------------------------- the "effects" shader (MGFX, GLSL)
VS = b"""#ifdef GL_ES
precision highp float;
precision mediump int;
#endif
uniform vec4 vs_uniforms_vec4[15];
uniform vec4 posFixup;
attribute vec4 vs_v0;
attribute vec4 vs_v1;
attribute vec4 vs_v2;
varying vec4 vTexCoord0;
varying vec4 vFrontColor;
void main()
{
	vec4 p = vec4(vs_v0.xyz, 1.0);
	vec4 w = vec4(dot(p, vs_uniforms_vec4[0]), dot(p, vs_uniforms_vec4[1]), dot(p, vs_uniforms_vec4[2]), dot(p, vs_uniforms_vec4[3]));
	vec4 v = vec4(dot(w, vs_uniforms_vec4[4]), dot(w, vs_uniforms_vec4[5]), dot(w, vs_uniforms_vec4[6]), dot(w, vs_uniforms_vec4[7]));
	gl_Position = vec4(dot(v, vs_uniforms_vec4[8]), dot(v, vs_uniforms_vec4[9]), dot(v, vs_uniforms_vec4[10]), dot(v, vs_uniforms_vec4[11]));
	vec4 n4 = vec4(vs_v1.xyz, 0.0);
	vec3 n = normalize(vec3(dot(n4, vs_uniforms_vec4[0]), dot(n4, vs_uniforms_vec4[1]), dot(n4, vs_uniforms_vec4[2])));
	float light = 1.0;
	if (vs_uniforms_vec4[14].x != 0.0)
		light = clamp(dot(n, -normalize(vs_uniforms_vec4[12].xyz)), 0.0, 1.0) + vs_uniforms_vec4[13].x;
	vFrontColor = vec4(light, light, light, 1.0);
	vTexCoord0 = vec4(vs_v2.xy, 0.0, 0.0);
	gl_Position.y = gl_Position.y * posFixup.y;
	gl_Position.xy += posFixup.zw * gl_Position.ww;
	gl_Position.z = gl_Position.z * 2.0 - gl_Position.w;
}
"""
PS = b"""#ifdef GL_ES
precision mediump float;
precision mediump int;
#endif
uniform sampler2D ps_s0;
varying vec4 vTexCoord0;
varying vec4 vFrontColor;
void main()
{
	vec4 c = texture2D(ps_s0, vTexCoord0.xy);
	gl_FragColor = vec4(c.rgb * vFrontColor.x, c.a);
}
"""

def bstr(s):  # .NET BinaryWriter string
    return xstr(s)

def effect():
    # Parameters: 0 xWorld, 1 xView, 2 xProjection, 3 xLightDirection, 4 xAmbient, 5 xEnableLighting, 6 xTexture
    params = [('xWorld', 2, 3, 4, 4, 0), ('xView', 2, 3, 4, 4, 64), ('xProjection', 2, 3, 4, 4, 128),
              ('xLightDirection', 1, 3, 1, 3, 192), ('xAmbient', 0, 3, 1, 1, 208), ('xEnableLighting', 0, 1, 1, 1, 224)]
    e = struct.pack('<i', 1) + bstr('vs_uniforms_vec4') + struct.pack('<h', 240) + struct.pack('<i', len(params))
    for i, p in enumerate(params):
        e += struct.pack('<iH', i, p[5])
    e += struct.pack('<i', 2)
    # vertex shader: no samplers, constant buffer 0, three attributes
    e += b'\x01' + struct.pack('<i', len(VS)) + VS + b'\x00' + b'\x01\x00' + b'\x03'
    for an, usage in (('vs_v0', 0), ('vs_v1', 3), ('vs_v2', 2)):
        e += bstr(an) + bytes([usage, 0]) + struct.pack('<h', 0)
    # pixel shader: one 2D sampler on slot 0 with wrap addressing and linear filtering, bound to xTexture
    e += b'\x00' + struct.pack('<i', len(PS)) + PS + b'\x01'
    e += bytes([0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0]) + struct.pack('<iif', 4, 0, 0) + bstr('ps_s0') + bytes([6])
    e += b'\x00' + b'\x00'
    e += struct.pack('<i', len(params) + 1)
    for name, cls, typ, rows, cols, _ in params:
        e += bytes([cls, typ]) + bstr(name) + bstr('') + struct.pack('<i', 0) + bytes([rows, cols])
        e += struct.pack('<ii', 0, 0) + struct.pack('<%df' % (rows * cols), *([0.0] * (rows * cols)))
    e += bytes([3, 7]) + bstr('xTexture') + bstr('') + struct.pack('<i', 0) + bytes([0, 0]) + struct.pack('<ii', 0, 0)
    e += struct.pack('<i', 1) + bstr('Textured') + struct.pack('<i', 0)
    e += struct.pack('<i', 1) + bstr('Pass0') + struct.pack('<i', 0) + struct.pack('<ii', 0, 1) + b'\x00\x00\x00'
    key = zlib.crc32(VS + PS) & 0x7FFFFFFF
    mgfx = b'MGFX' + bytes([10, 0]) + struct.pack('<i', key) + e + b'MGFX'
    write_xnb('effects', [reader('EffectReader')], s7(1) + struct.pack('<i', len(mgfx)) + mgfx)

# ---------------------------------------------------------------- sound
RATE = 22050
def silence(seconds):
    return b'\x00\x00' * int(RATE * seconds)

def song(name):
    base = name.split('\\')[-1].split('/')[-1]
    folder = os.path.join(CONTENT, 'Audio')
    os.makedirs(folder, exist_ok=True)
    with tempfile.TemporaryDirectory() as tmp:
        wav = os.path.join(tmp, 'silence.wav')
        w = wave.open(wav, 'wb'); w.setnchannels(1); w.setsampwidth(2); w.setframerate(RATE)
        w.writeframes(silence(2)); w.close()
        subprocess.check_call(['oggenc', '-Q', '-o', os.path.join(folder, base + '.ogg'), wav])
    write_xnb('Audio\\' + base, [reader('SongReader', 'Microsoft.Xna.Framework'), reader('Int32Reader', 'Microsoft.Xna.Framework')],
              s7(1) + xstr(base + '.ogg') + s7(2) + struct.pack('<i', 2000))

def sound_effect(name):
    pcm = silence(0.2)
    fmt = struct.pack('<HHIIHH', 1, 1, RATE, RATE * 2, 2, 16)
    write_xnb(name, [reader('SoundEffectReader', 'Microsoft.Xna.Framework')],
              s7(1) + struct.pack('<i', len(fmt)) + fmt + struct.pack('<i', len(pcm)) + pcm + struct.pack('<iii', 0, len(pcm) // 2, 200))

CATEGORIES = ['Sounds', 'Robots', 'Comments', 'Polyhedra', 'Tours']
FULL_VOLUME = 180   # XACT's byte for 0 dB

def xact(cues):
    audio = os.path.join(CONTENT, 'Audio')
    os.makedirs(audio, exist_ok=True)
    # Global settings: the five categories, no variables, curves or effects.
    cats = b''.join(struct.pack('<BHHBHBB', 255, 0, 0, 0, 0, FULL_VOLUME, 0) for _ in CATEGORIES)
    names = b''.join(c.encode() + b'\x00' for c in CATEGORIES)
    head = 77
    xgs = struct.pack('<IHHHIIB', 1179862872, 46, 42, 0, 0, 0, 1)
    xgs += struct.pack('<HHHHHHH', len(CATEGORIES), 0, 0, 0, 0, 0, 0)
    xgs += struct.pack('<II', head, head + len(cats)) + struct.pack('<4I', 0, 0, 0, 0)
    xgs += struct.pack('<III', head + len(cats), head + len(cats) + len(names), 0) + struct.pack('<II', 0, 0)
    assert len(xgs) == head
    open(os.path.join(audio, 'GameAudio.xgs'), 'wb').write(xgs + cats + names)

    # In-memory wave bank "myWaveBank": one second of silent 16-bit mono PCM.
    pcm = silence(1)
    bank_data = 52
    meta = bank_data + 84
    play = meta + 24
    fmt = 0 | (1 << 2) | (RATE << 5) | (2 << 23)
    xwb = b'WBND' + struct.pack('<ii', 46, 44)
    xwb += struct.pack('<10i', bank_data, 84, meta, 24, 0, 0, 0, 0, play, len(pcm))
    xwb += struct.pack('<ii', 0, 1) + b'myWaveBank'.ljust(64, b'\x00') + struct.pack('<iii', 24, 64, 4)
    xwb += struct.pack('<6i', 0, fmt, 0, len(pcm), 0, 0)
    assert len(xwb) == play
    open(os.path.join(audio, 'myWaveBank.xwb'), 'wb').write(xwb + pcm)

    # Sound bank "mySoundBank": one simple sound per category playing the silent wave, one simple
    # cue per name.
    head = 74
    simple = head
    sounds = simple + 5 * len(cues)
    banks = sounds + 12 * len(CATEGORIES)
    cue_names = b''.join(c.encode() + b'\x00' for c in cues)
    names_at = banks + 64
    xsb = struct.pack('<IHHHIIB', 1262634067, 46, 43, 0, 0, 0, 1)
    xsb += struct.pack('<HHHHBHHH', len(cues), 0, 0, 0, 1, 0, len(cue_names), 0)
    xsb += struct.pack('<III', simple, 0, names_at) + struct.pack('<III', 0, 0, 0) + struct.pack('<I', banks) + struct.pack('<III', 0, 0, 0)
    assert len(xsb) == head
    for c in cues:
        xsb += struct.pack('<BI', 0, sounds + 12 * CATEGORIES.index(cue_category(c)))
    for i in range(len(CATEGORIES)):
        xsb += struct.pack('<BHBhBHHB', 0, i, FULL_VOLUME, 0, 0, 0, 0, 0)
    xsb += b'myWaveBank'.ljust(64, b'\x00') + cue_names
    open(os.path.join(audio, 'mySoundBank.xsb'), 'wb').write(xsb)

def cue_category(c):
    if c.isdigit():
        return 'Polyhedra'
    if c.startswith('Tour'):
        return 'Tours'
    if c == 'robot':
        return 'Robots'
    if c[0] in 'qn' and (c[1:].isdigit() or c[1].isupper()) or c in ('EnterPoly', 'steerToPoly', 'goBack', 'BAdjust'):
        return 'Comments'
    return 'Sounds'

# ---------------------------------------------------------------- garden tours
def tour(n):
    # Begin the clip, glide the camera past the kiosks through three poses, end the clip.
    x, z = 2100 - 150 * n, -700 - 100 * n
    poses = [(0, 1, (x, 335, z), 5.77, 0.1), (2, 0, (x, 335, z), 5.77, 0.1),
             (5, 0, (x + 200, 380, z - 250), 5.2, 0.0), (8, 0, (x + 350, 420, z - 100), 4.7, -0.1),
             (10, 2, (x + 350, 420, z - 100), 4.7, -0.1)]
    os.makedirs(GARDEN, exist_ok=True)
    data = struct.pack('<i', len(poses))
    for t, kind, p, lr, ud in poses:
        data += struct.pack('<fi3fffi', t, kind, *p, lr, ud, 0) + xstr('xxx')
    open(os.path.join(GARDEN, 'Tour%d.pwm' % n), 'wb').write(data)

# ---------------------------------------------------------------- the game's asset list
MENUES = {'Menues\\darkGrayTrans': (32, 32, (45, 45, 45, 180)), 'Menues\\white': (16, 16, (255, 255, 255, 255)),
          'Menues\\pink': (16, 16, (255, 192, 203, 255)), 'Menues\\lock3': (64, 64, (110, 110, 120, 255)),
          'Menues\\EndingSplash': (640, 360, (30, 40, 90, 255)),
          'buttons\\ButtonA': (32, 32, (40, 170, 40, 255)), 'buttons\\ButtonB': (32, 32, (200, 40, 40, 255)),
          'buttons\\ButtonX': (32, 32, (40, 80, 200, 255)), 'buttons\\ButtonY': (32, 32, (220, 200, 30, 255)),
          'Skies\\blueSky': (64, 64, (120, 170, 235, 255)), 'Skies\\nightSky': (64, 64, (15, 20, 50, 255)),
          'Skies\\graySky': (64, 64, (150, 150, 160, 255))}
MODEL_TEXTURES = ('Keys keyRed keyBlue keyGreen keyYellow keyPurple postRed postBlue postGreen postYellow postPurple '
                  'greenTile RedStripe BlueStripe redStone SpinTex1 SpinTex2 SpinTex3 SpinTex4 TextInfo TextTour '
                  'TextQuiz SignStella SignPoly SignNames SignViewing Num1R Num2R Num3R Num1G Num2G Num3G').split()
POLY_TEXTURES = ('penCircles penCosmos sqDials sqEarth sqVine triDual triFish triDStars triFire triVine triSky sqDual '
                 'triLace sqLace triGold sqGold penDual penDual1 penDual2 triDual1 triDual2 leaf grayTrans1 grayTrans2').split()
MODELS = ('ant appletree barrier bridge bridge4 dino dolman2 infoBot keyupright pad parkBar parkPost plate post robot '
          'robotXX rod sign1 slide spinner2 stairs sunflower TreeTop worm1 ruinStarDark brickStar ruinStar2 ruinSlid '
          'TreeTrunk FirTrunk FirTop2').split()
POLY_MODELS = ('C C5 CTCO cubeNew CubeOcta D D5 dodecaNew GarC GarD GarI GarO GarT GD GDHD GDID GDTID GI GID GIHD GIID '
               'GRD GRH GRID GSD GSTD GTD GTID GtRhombiCubOcta GtRhombiIcosaDodeca I IcosaDodeca icosaNew ITDD O O5 '
               'octaNew SDHI SDTID SIHD SmRhombiCubOcta SmRhombiIcosaDodeca SnubCube SnubDodeca SSD SSIID T T5 '
               'tetraNew TruncCube TruncDodeca TruncIcosa TruncOcta TruncTetra').split()
INSTANCED = 'AppleTreeInst AppleTreeDarkInst TreeTrunkInst treeTopInst FirTrunkInst FirTop2Inst parkPostInst robotInst'.split()
LEVELS = {1: ('Level1\\polyKey', 'Level1\\Plat0', 'Level1\\WorldTex', None, None, None),
          2: ('Level2\\polyKey2', 'Level2\\Plat2', 'Level2\\WorldTex2', 'Level2\\Blocks', 'Level2\\stairsSlides', None),
          3: ('Level3\\polyKey3', 'Level3\\Plat3', 'Level3\\WorldTex3', None, None, 'Level3\\TreeData'),
          4: ('Level4\\polyKey4', 'Level4\\Plat4', 'Level4\\WorldTex4', 'Level4\\Blocks4', 'Level4\\stairsSlides4', 'Level4\\TreeData'),
          5: ('Level5\\polyKey5', 'Level5\\Plat5', 'Level5\\WorldTex5', 'Level5\\Blocks5', 'Level5\\stairsSlides5', 'Level5\\TreeData')}
CUES = ([str(i) for i in range(2, 46)] +
        ('antChase BAdjust EnterPoly FiveCubes FiveTets fly gateMove goBack GtDod GtIcosa GtStellDod hit keyCatch keyFly '
         'lockTryEnd lockTryProgress pickupPoly plateDown qBetterLuckNextTime qExcellentQuestionsComplete qFine qGood '
         'qGoodWork qHereWeGo qNopeThatsA qNoThatsA qOK qPause7 qThatsIt qUseLeft qWhatIsThis qWhatIsThisCalled '
         'qWowWowWow qYeah robot slidDown SmStelDod steerToPoly SunFlowerSpin Tetrahedron1 Tour0a-16 Tour1a-16 '
         'Tour2a-16 Tour3a-16 wallMove worm').split() +
        [p + n for p in 'qn' for n in '18 19 20 21 25 26 27 28 31 32 33 34 36 39 40 41 42 43'.split()])

STAIR, SLIDE = (82, 246, 225, 255), (110, 254, 134, 255)

def main():
    for name, (w, h, c) in MENUES.items():
        texture(name, w, h, c)
    # The title picture is drawn over the menus: only its frame is opaque.
    texture('Menues\\polywobble', 256, 128, pixel=lambda x, y: (120, 60, 160, 255) if min(x, y, 255 - x, 127 - y) < 4 else (0, 0, 0, 0))
    for t in MODEL_TEXTURES:
        texture('Models\\' + t, 192 if t == 'Keys' else 64, 32 if t == 'Keys' else 64, colour_of(t))
    for t in POLY_TEXTURES:
        texture('PolyNew\\' + t, 64, 64, (90, 90, 90, 128) if t.startswith('grayTrans') else colour_of(t))
    grounds = {1: (110, 170, 80), 2: (150, 130, 100), 3: (90, 140, 70), 4: (160, 150, 140), 5: (100, 180, 100)}
    for n, (key, plat, world, blocks, stairs, trees) in LEVELS.items():
        texture(key, 192, 32, colour_of(key))
        height_map(plat)
        world_texture(world, grounds[n])
        if blocks:
            data_map(blocks)
        if stairs:
            # Level 2 moves its sixth stair at load, so it needs at least six.
            marks = {(r, c): STAIR for r in (8, 12) for c in (8, 12, 16)} if n == 2 else {}
            data_map(stairs, marks)
        if trees:
            data_map(trees)
    for m in MODELS:
        model('Models\\' + m, 3 if m == 'infoBot' else 1)
    for m in POLY_MODELS:
        model('PolyNew\\' + m)
    model('Skies\\skybox2')
    for m in INSTANCED:
        instanced_model('Models\\' + m)
    effect()
    for s in ('dncefool', 'nazca', 'ffsbat', 'birdsong2'):
        song(s)
    xact(CUES)
    for s in ('UpNote', 'Squawk', 'DownNote'):
        sound_effect('Edit\\' + s)
    for n in range(4):
        tour(n)

if __name__ == '__main__':
    main()
