using UnityEngine;
using Xunit;

/// <summary>Job 2: PermissionManager's password gate. No scene in the host's table carries it, so it stands here as a
/// scene would hold it, in a run the host started.</summary>
public class PermissionTests
{
	[Fact]
	public void WrongPasswordIsRefusedAndTheGateStays ()
	{
		Play.NewGame ();
		PermissionManager gate = null;
		Engine.Build (() => {
			gate = new GameObject ("PermissionGate").AddComponent<PermissionManager> ();
			gate.password = new GameObject ("password").AddComponent<UILabel> ();
			gate.pass = new GameObject ("pass").AddComponent<UIInput> ();
			gate.password.transform.SetParent (gate.transform, false);
			gate.pass.transform.SetParent (gate.transform, false);
		});
		gate.pass.value = "letmein";
		Play.Type ("submit", "wait 0.1");
		Assert.True (Play.Logged ("Permission denied"));
		Assert.False (Play.Logged ("Permission allowed"));
		Assert.NotNull (Play.Find<PermissionManager> ());
	}
}
