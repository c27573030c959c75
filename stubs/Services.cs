// Plain stand-ins for services that can't be had here: Google Play Games (sign-in, achievements,
// leaderboards), Unity Ads and Unity Analytics. Nothing leaves the machine; what is reported is
// kept in memory so the host can read it back.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}
}

namespace UnityEngine {
	public static class Social {
		class Usuario : ILocalUser {
			public bool authenticated { get; set; }
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}
		static Usuario usuario = new Usuario();
		internal static readonly Dictionary<string, double> logros = new Dictionary<string, double>();
		internal static readonly List<(string tabla, long puntos)> puntuaciones = new List<(string, long)>();
		internal static void Reset() { usuario = new Usuario(); logros.Clear(); puntuaciones.Clear(); }
		public static ILocalUser localUser => usuario;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (usuario.authenticated) logros[achievementID] = progress;
			callback(usuario.authenticated);
		}
		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (usuario.authenticated) puntuaciones.Add((board, score));
			callback(usuario.authenticated);
		}
		// No window to open here.
		public static void ShowLeaderboardUI() { }
		public static void ShowAchievementsUI() { }
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		/// <summary>
		/// Returns a new instance and changes nothing else; the plugin's Activate also makes Play
		/// Games the platform behind Social.Active.
		/// </summary>
		public static PlayGamesPlatform Activate() => new PlayGamesPlatform();
		// Adds the steps to what the achievement holds.
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) {
			bool dentro = UnityEngine.Social.localUser.authenticated;
			if (dentro) UnityEngine.Social.logros[achievementID] = UnityEngine.Social.logros.GetValueOrDefault(achievementID) + steps;
			callback(dentro);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	// The scripts import this namespace and call nothing in it.
	internal static class Vacio { }
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		internal static bool iniciado;
		internal static int mostrados;
		internal static void Reset() { iniciado = false; mostrados = 0; }
		public static void Initialize(string gameId, bool testMode) => iniciado = true;
		public static bool IsReady() => iniciado;
		public static void Show() { if (iniciado) mostrados++; }
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		internal static readonly List<string> eventos = new List<string>();
		public static void CustomEvent(string customEventName) {
			eventos.Add(customEventName);
		}
	}
}
