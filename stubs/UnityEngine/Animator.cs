// Stand-in for Unity's Animator: keeps parameters; a trigger runs the state of that name once, then back to Idle.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string name;

		public bool IsName(string n)
		{
			return n == name || n == "Base Layer." + name;
		}
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		const string Default = "Idle";
		public float speed = 1f;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, List<StateMachineBehaviour>> behaviours = new Dictionary<string, List<StateMachineBehaviour>>();
		string state = Default;
		string pending;
		float time;

		/// <summary>
		/// Unity's Animator has no such method; its state behaviours come from the controller
		/// asset.
		/// </summary>
		public void AddStateBehaviour(string stateName, StateMachineBehaviour behaviour)
		{
			if (!behaviours.ContainsKey(stateName)) {
				behaviours[stateName] = new List<StateMachineBehaviour>();
			}
			behaviours[stateName].Add(behaviour);
		}

		public void SetTrigger(string name) { pending = name; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }

		public int GetLayerIndex(string layerName) { return layerName == "Base Layer" ? 0 : -1; }

		public bool HasState(int layerIndex, int stateID)
		{
			if (layerIndex != 0) {
				return false;
			}
			foreach (string s in behaviours.Keys) if (StringToHash(s) == stateID) return true;
			return StringToHash(Default) == stateID;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { name = state };
		}

		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) {
				h = (h ^ c) * 16777619;
			}
			return (int)h;
		}

		void Enter(string s)
		{
			Notify(false);
			state = s;
			time = 0;
			Notify(true);
		}

		void Notify(bool enter)
		{
			List<StateMachineBehaviour> list;
			if (!behaviours.TryGetValue(state, out list)) {
				return;
			}
			AnimatorStateInfo info = GetCurrentAnimatorStateInfo(0);
			foreach (StateMachineBehaviour b in list.ToArray()) {
				if (enter) {
					b.OnStateEnter(this, info, 0);
				} else {
					b.OnStateExit(this, info, 0);
				}
			}
		}

		void Step(float dt)
		{
			if (state != Default) {
				time += dt * speed;
				// Any state other than Idle ends after one unit of time times speed, whatever its
				// name; Unity's states follow the controller's clips and transitions.
				if (time >= 1f) {
					Enter(Default);
				}
			}
			if (pending != null) {
				string s = pending;
				pending = null;
				Enter(s);
			}
		}

		protected internal override void OnCloned(Object original)
		{
			base.OnCloned(original);
			floats = new Dictionary<string, float>(floats);
			bools = new Dictionary<string, bool>(bools);
			behaviours = new Dictionary<string, List<StateMachineBehaviour>>(behaviours);
		}

		// Each frame, enabled animators on active objects advance by dt; navigation agents move too.
		internal static void StepAll(float dt)
		{
			foreach (Animator a in Physics.Components<Animator>()) {
				if (a != null && a.enabled) {
					a.Step(dt);
				}
			}
			NavMeshAgent.StepAll(dt);
		}
	}
}
