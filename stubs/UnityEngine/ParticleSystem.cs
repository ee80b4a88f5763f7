// Stand-in for Unity's particle systems: play state in game time (a stopped or finished system stays alive for startLifetime).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool loop = true;
		public float duration = 5f;
		public float startLifetime = 5f;
		public bool enableEmission = true;
		bool awake = true, touched, playing;
		float started, stopped = float.NegativeInfinity;

		public ParticleSystem()
		{
			Begin();
		}

		// Set by the scene before the system is first played or stopped.
		public bool playOnAwake {
			set { awake = value; if (!touched) playing = value; }
		}

		public bool isPlaying {
			get {
				if (playing && !loop && Time.time - started >= duration) {
					playing = false;
					stopped = started + duration;
				}
				return playing;
			}
		}

		public bool isStopped { get { return !IsAlive(); } }

		public bool IsAlive() { return isPlaying || Time.time - stopped < startLifetime; }

		public void Play()
		{
			touched = true;
			if (!isPlaying) {
				Begin();
			}
		}

		public void Stop()
		{
			touched = true;
			if (isPlaying) {
				playing = false;
				stopped = Time.time;
			}
		}

		void Begin()
		{
			playing = true;
			started = Time.time;
		}

		protected internal override void OnCloned(Object original)
		{
			base.OnCloned(original);
			touched = false;
			stopped = float.NegativeInfinity;
			playing = false;
			if (awake) {
				Begin();
			}
		}
	}

	public class EllipsoidParticleEmitter : Behaviour
	{
	}
}
