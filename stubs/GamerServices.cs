// Stand-in for the Xbox LIVE service (Microsoft.Xna.Framework.GamerServices), which MonoGame does not have.
// Only the members the game calls. Nobody is signed in, the marketplace sells nothing, and the title stays
// in trial mode (unpaid); only a test's own call to SimulateTrialMode may switch trial mode off.
using System;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
	public static class Guide
	{
		static bool trialMode = true;

		public static bool IsTrialMode { get { return trialMode; } }

		/// <summary>For tests only: XNA's name for switching the simulated trial on or off.</summary>
		public static bool SimulateTrialMode { get { return trialMode; } set { trialMode = value; } }

		public static bool IsVisible { get { return false; } }

		/// <summary>Nothing can be bought here: it fails as XNA does when nobody signed in may buy.</summary>
		public static void ShowMarketplace(PlayerIndex player)
		{
			throw new InvalidOperationException("No signed-in gamer may purchase content.");
		}

		/// <summary>The selector completes at once with this machine's disk as the device.</summary>
		public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
		{
			IAsyncResult result = new SelectorResult(state);
			if (callback != null)
				callback(result);
			return result;
		}

		public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
		{
			return new StorageDevice();
		}

		class SelectorResult : IAsyncResult
		{
			readonly object state;
			public SelectorResult(object state) { this.state = state; }
			public object AsyncState { get { return state; } }
			public System.Threading.WaitHandle AsyncWaitHandle { get { return null; } }
			public bool CompletedSynchronously { get { return true; } }
			public bool IsCompleted { get { return true; } }
		}
	}

	public class GameDefaults
	{
		public bool InvertYAxis { get { return false; } }
	}

	public abstract class Gamer
	{
		static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

		public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }

		public string Gamertag { get; protected set; }
	}

	public sealed class SignedInGamer : Gamer
	{
		public GameDefaults GameDefaults { get { return new GameDefaults(); } }
	}

	/// <summary>Nobody is signed in on any controller.</summary>
	public sealed class SignedInGamerCollection
	{
		public SignedInGamer this[PlayerIndex index] { get { return null; } }
	}

	public class GamerServicesComponent : GameComponent
	{
		public GamerServicesComponent(Game game) : base(game) { }
	}
}
