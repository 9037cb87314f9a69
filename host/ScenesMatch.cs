// The match scene (CoreGame on the camera, the ball, both sides, keepers, goals, the lines' triggers, HUD) with the
// ground positions and the menus it loads, and the friendly match's team choice.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// The pitch: goal lines at z = ±HalfLength (CoreGame puts the keepers at ±25, a metre inside), side lines at
	// x = ±HalfWidth, goal mouths GoalWidth wide and GoalHeight high. The first half, the user's side defends +z.
	const float HalfLength = 26, HalfWidth = 15, GoalWidth = 7, GoalHeight = 2.4f, BallRadius = 0.18f;

	/// <summary>The match scene's objects, which the training scene has too.</summary>
	static Action Pitch;
	/// <summary>The pitch's material: the stadium menu sets its grass, the match's ground wears it.</summary>
	static Material Field;

	/// <summary>
	/// Field is made once for each call of Register, not for each build of the scene, so every
	/// build of the match scene shares this one material until the next Register.
	/// </summary>
	static void Match ()
	{
		Field = new Material ();
		// Pitch keeps this same builder, so the training scene can run it again.
		Scene ("Football_Match", Pitch = () => {
			Add<ReplayManager> ("ReplayManager");
			GameObject cam = Tagged ("Main Camera", "MainCamera");
			cam.AddComponent<Camera> ();
			cam.AddComponent<AudioSource> ();
			// The camera starts at the side line x = 15, five metres up and level with the centre
			// spot.
			cam.transform.position = new Vector3 (15, 5, 0);
			CoreGame core = cam.AddComponent<CoreGame> ();
			Camera_Script follow = cam.AddComponent<Camera_Script> ();
			// The box is 1 high and centred at y = -0.5, so its top is y = 0. It measures 50
			// across x (2 × 15 + 20) and 72 along z (2 × 26 + 20), which leaves 10 metres beyond
			// every line.
			Solid ("Ground", new Vector3 (0, -0.5f, 0), new Vector3 (HalfWidth * 2 + 20, 1, HalfLength * 2 + 20)).AddComponent<MeshRenderer> ().materials = new[] { Field };
			Add<GroundTextures> ("Stadium");
			// the joystick the user steers with, at the screen's lower left
			GUITexture pad = Tagged ("Joystick", "joystick").AddComponent<GUITexture> ();
			pad.texture = Resources.Load<Texture2D> ("Textures/Joystick");
			// A 120-pixel square, 40 pixels in from the lower left corner, the same corner that
			// "touch X Y" counts from.
			pad.pixelInset = new Rect (40, 40, 120, 120);
			pad.gameObject.AddComponent<Joystick_Script> ();

			Ball ball = Tagged ("Ball", "Ball").AddComponent<Ball> ();
			ball.gameObject.AddComponent<SphereCollider> ().radius = BallRadius;
			ball.gameObject.AddComponent<Rigidbody> ().mass = 10;
			// The ball's centre sits one radius up, so the ball rests on the ground at y = 0.
			ball.transform.position = Vector3.up * BallRadius;
			// One Ball is shared by four fields of the two camera scripts.
			core.Ball = core.sphere = follow.ball = follow.sphere = ball;
			follow.target = ball.transform;
			core.center = new GameObject ("Center").transform;

			// All outfield bodies start at the origin facing +z, so they stand on top of one
			// another until something moves them.
			for (int i = 0; i < GameConstants.availablePlayersInLineUp; i++)
				Body<Player> ("Player" + i, "PlayerTeam1", Vector3.zero, 0);
			for (int i = 0; i < GameConstants.availableOpponentsInLineUp; i++)
				Body<Player> ("Opponent" + i, "OponentTeam", Vector3.zero, 0);
			// Each keeper stands at z = ±25. The own keeper, at +25, is turned 180° so that it
			// faces -z toward the centre; the opponent's keeper at -25 faces +z.
			core.goalKeeperOwn = Body<GoalKeeper> ("GoalKeeper", "GoalKeeper", Vector3.forward * (HalfLength - 1), 180).gameObject;
			core.goalKeeperOpponent = Body<GoalKeeper> ("GoalKeeperOpponent", "GoalKeeper_Opponent", Vector3.back * (HalfLength - 1), 0).gameObject;
			// Each keeper gets a Jumper child of its own.
			Add<GoalKeeperJumper> ("Jumper", core.goalKeeperOwn);
			Add<GoalKeeperJumper> ("Jumper", core.goalKeeperOpponent);

			GameObject hud = Tagged ("HUD", "HUD");
			core.gameplayHud = hud;
			core.scorerTime = Add<ScorerTimeHUD> ("ScorerTime", hud);
			Add<DeathPlayerRecordScript> ("DeathHud", hud);
			core.actionButtons = Add<HudButtonListener> ("Buttons", hud).gameObject;
			core.actionButtons.tag = "HudButtonListener";
			core.passButtonHUDLabel = Add<Text> ("PassLabel", hud);
			core.goalHud = Add<GoalHUD> ("GoalHud").gameObject;
			Tagged ("GoalLabel", "GoalLabel");
			Tagged ("Referee", "Referee").AddComponent<Referee> ();
			core.bombInitializer = Add<BombInitializer> ("BombInitializer").gameObject;

			// goal 1 is the opponents' in the first half, at -z; goal 2 the user's, at +z
			core.goalPosition1 = Goal ("Goal1", -1, core, core.goalKeeperOpponent, "Goal_Trigger_Opponent", out core.goalTrigger1);
			// Goal 2 gets end = 1, which puts its object at z = 26.6, 0.6 past the goal line.
			core.goalPosition2 = Goal ("Goal2", 1, core, core.goalKeeperOwn, "Goal_Trigger_Own", out core.goalTrigger2);
			// The goal-kick spots lie 6 metres in from each goal line, at z = ±20. The own spot is
			// turned 180° so that it faces the pitch.
			core.saquePorteria1 = Spot ("GoalKickOwn", HalfLength - 6, 180);
			core.saquePorteria2 = Spot ("GoalKickOpponent", -(HalfLength - 6), 0);
			core.goal_kick_own = core.saquePorteria1.transform;
			core.goal_kick_opponent = core.saquePorteria2.transform;
			// Each goal-line trigger is paired with the keeper and the goal-kick spot of its own
			// end: +z for the user's side in the first half.
			core.cornerTrigger1 = GoalLine ("GoalLine2", 1, "Corner_own", core.goalKeeperOwn, core.saquePorteria1);
			core.cornerTrigger2 = GoalLine ("GoalLine1", -1, "Corner_opponent", core.goalKeeperOpponent, core.saquePorteria2);
			// The side-line boxes are centred at x = ±16.1 and are 2 wide, so they span x from
			// 15.1 to 17.1. They are 10 high from the ground up and 52 long, the length from one
			// goal line to the other.
			foreach (int side in new[] { -1, 1 })
				Trigger (Add<Corner_Script> ("SideLine").gameObject, new Vector3 (side * (HalfWidth + 1.1f), 5, 0), new Vector3 (2, 10, HalfLength * 2));

			// the arrow over the goal to attack, shown at kick-off
			core.goalIndicators = new GameObject ("GoalIndicators");
			GoalIndicator arrow = Add<GoalIndicator> ("GoalIndicator", core.goalIndicators);
			arrow.child = Add<MeshRenderer> ("Arrow", arrow.gameObject).gameObject;
			// A 1-metre box at the height of the crossbar's middle (1.2), over goal 1 at z =
			// -26.6.
			Trigger (arrow.gameObject, new Vector3 (0, GoalHeight / 2, -(HalfLength + 0.6f)), Vector3.one).AddComponent<Rigidbody> ().isKinematic = true;
			// The indicators are switched off once they are built.
			core.goalIndicators.SetActive (false);
		});

		// where CoreGame places the sides: the user's side in the first half at +z, the opponents' at -z
		Player.TypePlayer[] types = { Player.TypePlayer.DEFENDER, Player.TypePlayer.MIDDLER, Player.TypePlayer.MIDDLER, Player.TypePlayer.ATTACKER };
		// Index by index, places match types: a defender, two midfielders and an attacker.
		Vector3[] places = { new Vector3 (0, 0, 17), new Vector3 (-7, 0, 9), new Vector3 (7, 0, 9), new Vector3 (0, 0, 4) };
		foreach (string set in new[] { "Set1", "KickOff" })
			foreach (int side in new[] { 1, -1 })
				Prefab ("GroundPositions/" + set + (side > 0 ? "Player" : "Oppnent") + "TeamPositions", () => {
					// The foreach variables are new on each pass, so every prefab builder keeps
					// its own set and side. For example,
					// "GroundPositions/KickOffOppnentTeamPositions" puts the defender at z = -(17
					// - 2) = -15.
					GameObject root = new GameObject (set + "Positions");
					for (int i = 0; i < places.Length; i++) {
						Player place = Add<Player> ("Place" + i, root);
						place.type = types [i];
						// Only z is mirrored by side, so x stays the same for both teams. KickOff
						// pulls each place 2 metres toward the centre.
						place.transform.position = new Vector3 (places [i].x, 0, side * (places [i].z - (set == "KickOff" ? 2 : 0)));
					}
					return root;
				});

		Prefab ("SubMenus/SummaryMenu", () => Add<RoundUpMenuListener> ("SummaryMenu").gameObject);
		Prefab ("SubMenus/PauseMenu", () => Add<PauseMenuListener> ("PauseMenu").gameObject);
		Prefab ("SubMenus/QuickMatchEndMenuManager", () => Add<MatchEndMenuScript> ("QuickMatchEndMenu").gameObject);

		Scene ("SelectTeams", () => {
			// The two choices point at each other.
			SelectTeamManager local = TeamChoice ("Local"), visit = TeamChoice ("Visit");
			local.otherManager = visit;
			visit.otherManager = local;
			Add<PlayMatchHUD> ("PlayMatch");
		});
	}

	static SelectTeamManager TeamChoice (string side)
	{
		SelectTeamManager choice = Add<SelectTeamManager> (side);
		choice.gameObject.AddComponent<Image> ();
		choice.localOrVisiting_PlayerSetting = side;
		// Eight blank sprites, each named after its team.
		choice.shields = new[] { "France", "England", "Spain", "Brazil", "Argentina", "Italy", "EEUU", "Germany" }
			.Select (team => new Sprite { name = team }).ToArray ();
		choice.meshPlayer = Add<SkinnedMeshRenderer> (side + "Player", choice.gameObject);
		choice.meshPlayer.materials = new[] { new Material (), new Material () };
		// The up and down controls are root objects of their own, linked to their choice by a
		// field.
		Add<OnClickUp> (side + "Up").selectTeamManager = choice;
		Add<OnClickDown> (side + "Down").selectTeamManager = choice;
		return choice;
	}

	/// <summary>A footballer or keeper: a solid capsule moved by its script.</summary>
	static T Body<T> (string name, string tag, Vector3 position, float yaw) where T : Component
	{
		// The capsule's centre is 1 metre up and its radius 0.4. The Rigidbody is kinematic, so
		// physics does not push the body.
		T body = Add<T> (name);
		body.tag = tag;
		body.transform.position = position;
		body.transform.rotation = Quaternion.Euler (0, yaw, 0);
		body.gameObject.AddComponent<Animator> ();
		body.gameObject.AddComponent<Rigidbody> ().isKinematic = true;
		CapsuleCollider capsule = body.gameObject.AddComponent<CapsuleCollider> ();
		capsule.center = Vector3.up;
		capsule.radius = 0.4f;
		return body;
	}

	static GameObject Goal (string name, int end, CoreGame core, GameObject keeper, string tag, out GameObject trigger)
	{
		GameObject goal = new GameObject (name);
		// Yawing the +z goal by 180° turns it to face the pitch, the same way as the -z goal at
		// yaw 0.
		goal.transform.position = new Vector3 (0, 0, end * (HalfLength + 0.6f));
		goal.transform.rotation = Quaternion.Euler (0, end > 0 ? 180 : 0, 0);
		Goal net = Add<Goal> (name + "Trigger", goal);
		net.tag = tag;
		net.goalKeeper = keeper;
		// The keeper and the goal are linked both ways.
		keeper.GetComponent<GoalKeeper> ().goal = net;
		net.ingame = core;
		net.gameplayHud = core.gameplayHud;
		net.goalHud = core.goalHud;
		// Trigger sets the net's world position and resets its rotation, so the 7 × 2.4 × 1 box
		// stands axis-aligned at z = end × 26.6 and y = 1.2, whatever the goal's yaw.
		trigger = Trigger (net.gameObject, new Vector3 (0, GoalHeight / 2, end * (HalfLength + 0.6f)), new Vector3 (GoalWidth, GoalHeight, 1));
		return goal;
	}

	/// <summary>The trigger past a goal line, outside the goal's own, with the two corners as children.</summary>
	static GameObject GoalLine (string name, int end, string tag, GameObject keeper, GameObject goalKick)
	{
		Corner_Script line = Add<Corner_Script> (name);
		line.tag = tag;
		line.goalKeeper = keeper;
		line.point_goalkick = goalKick.transform;
		// The box is centred at z = end × 27.6 and is 2 deep, so it spans 26.6 to 28.6. It is 34
		// wide, reaching x = ±17, and 10 high.
		Trigger (line.gameObject, new Vector3 (0, 5, end * (HalfLength + 1.6f)), new Vector3 (HalfWidth * 2 + 4, 10, 2));
		foreach (int side in new[] { -1, 1 }) {
			Transform corner = new GameObject ("Corner").transform;
			corner.SetParent (line.transform, false);
			// The corner points are set after parenting, in world space: x = ±14.7 and z = end ×
			// 25.7, each 0.3 inside its lines and at the ball's height.
			corner.position = new Vector3 (side * (HalfWidth - 0.3f), BallRadius, end * (HalfLength - 0.3f));
		}
		return line.gameObject;
	}

	static GameObject Spot (string name, float z, float yaw)
	{
		GameObject spot = new GameObject (name);
		// The spot is at the ball's height, so a ball placed there rests on the ground.
		spot.transform.position = new Vector3 (0, BallRadius, z);
		spot.transform.rotation = Quaternion.Euler (0, yaw, 0);
		return spot;
	}

	static GameObject Trigger (GameObject g, Vector3 position, Vector3 size)
	{
		g.transform.position = position;
		// The world rotation is reset so the box lines up with the pitch even under a rotated
		// parent.
		g.transform.rotation = Quaternion.identity;
		BoxCollider box = g.AddComponent<BoxCollider> ();
		box.size = size;
		box.isTrigger = true;
		return g;
	}

	static GameObject Solid (string name, Vector3 position, Vector3 size)
	{
		GameObject g = new GameObject (name);
		g.transform.position = position;
		// A solid box with no trigger and no Rigidbody, so it stays put.
		g.AddComponent<BoxCollider> ().size = size;
		return g;
	}
}
