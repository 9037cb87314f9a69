// Stand-in for Unity's Animator (parameters and the current state) and the legacy Animation
// component. Nothing moves: a state or clip is entered by name and its time runs on the game clock;
// a stand-in clip lasts one second.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string stateName;
		public float normalizedTime;

		public bool IsName(string name)
		{
			return stateName == name;
		}
	}

	// A bool set true enters the state named after the parameter; setting the bool of
	// the current state false goes back to the default state ("").
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state = "";
		float stateStart;

		void Enter(string name)
		{
			state = name;
			stateStart = Time.time;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
			if (value) Enter(name);
			else if (state == name) Enter("");
		}

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.stateName = state;
			info.normalizedTime = (Time.time - stateStart);
			return info;
		}
	}

	// Legacy animation: one clip plays at a time, for one second.
	public class Animation : Behaviour
	{
		string clip;
		float clipStart;

		public bool Play(string animation)
		{
			clip = animation;
			clipStart = Time.time;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public bool IsPlaying(string name)
		{
			return clip == name && Time.time - clipStart < 1f;
		}
	}
}
