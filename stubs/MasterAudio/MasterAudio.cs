// Stand-in for Master Audio (a sound manager): keeps the volumes and the playing playlist and prints them.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public static class MasterAudio
	{
		private static float masterVolumeLevel = 1f;
		private static float playlistMasterVolume = 1f;

		public static float MasterVolumeLevel
		{
			get { return masterVolumeLevel; }
			set
			{
				masterVolumeLevel = value;
				Debug.Log("[Audio] master volume " + value);
			}
		}

		public static float PlaylistMasterVolume
		{
			get { return playlistMasterVolume; }
			set
			{
				playlistMasterVolume = value;
				Debug.Log("[Audio] music volume " + value);
			}
		}

		/// <summary>
		/// The playlist playing now, or null.
		/// </summary>
		public static string PlaylistName { get; private set; }

		public static void StartPlaylist(string playlistName)
		{
			PlaylistName = playlistName;
			Debug.Log("[Audio] playing playlist " + playlistName);
		}
	}
}
