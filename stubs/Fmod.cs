// Stand-in for the FMOD Studio sound engine: event instances only remember whether they play,
// and write "[fmod] start PATH" / "[fmod] stop PATH".
using System;

namespace FMOD.Studio
{
	public enum PLAYBACK_STATE { PLAYING, STOPPED }
	public enum STOP_MODE { ALLOWFADEOUT }

	public class EventInstance
	{
		public readonly string path;
		PLAYBACK_STATE m_State = PLAYBACK_STATE.STOPPED;

		public EventInstance(string path) { this.path = path; }

		public void start()
		{
			m_State = PLAYBACK_STATE.PLAYING;
			UnityEngine.Host.Write("[fmod] start " + path);
		}

		public void stop(STOP_MODE mode)
		{
			if (m_State == PLAYBACK_STATE.STOPPED) return;
			m_State = PLAYBACK_STATE.STOPPED;
			UnityEngine.Host.Write("[fmod] stop " + path);
		}

		public void release() { }

		public void getPlaybackState(out PLAYBACK_STATE state) { state = m_State; }
	}
}

namespace FMODUnity
{
	public class EventRefAttribute : Attribute { }

	public static class RuntimeManager
	{
		public static FMOD.Studio.EventInstance CreateInstance(string path) { return new FMOD.Studio.EventInstance(path); }
	}
}
