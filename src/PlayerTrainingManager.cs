/*
 * Runs the training tutorial as a chain of steps: collect the ball, pass, shoot, sprint, then
 * either finish or, if all three were already done, learn the camera. Each step sets the static
 * state, shows its button and prompt, and waits for outside code to call its *Completed method.
 * That method raises a flag and, through Invoke, schedules the next step after a short delay.
 * Update watches ball possession and sends the player back to the collect step after two seconds
 * without the ball.
 */
using System;
using UnityEngine;

public class PlayerTrainingManager : MonoBehaviour
{
	public enum TutorialState
	{
		NO_OWNER,
		OWNER,
		PASS,
		PASS_PERFORMED,
		SHOOT,
		SHOOT_PERFORMED,
		SPRINT,
		CAMERA,
		CAMERA_CHANGED,
		POWER_SHOOT,
		POWERSHOOT_PERFORMED,
		REPLAYS,
		FINISHED
	}

	/// <summary>
	/// Only the first instance is stored. Later ones destroy their own GameObject in Awake.
	/// </summary>
	private static PlayerTrainingManager tInstance = null;

	public UILabel message;

	private GameObject goalCube;

	private Ball ball;

	public GameObject arrow;

	public GameObject shootArrow;

	public GameObject ballPointer;

	public GameObject goalPointer;

	/// <summary>
	/// Set once the collect prompt has been re-shown after losing the ball, so Update re-shows it
	/// only once until collectedBall clears the flag.
	/// </summary>
	private bool movementFlag;

	private bool passFlag;

	private bool shootFlag;

	private bool cameraFlag;

	private bool sprintFlag;

	/// <summary>
	/// Seconds since the ball last had an owner. It is reset to zero on any frame with an owner.
	/// </summary>
	private float timeWithoutBall;

	public bool isShootSuccessful;

	public GameObject passFlagObject;

	public GameObject shootFlagObject;

	public GameObject sprintFlagObject;

	public GameObject passButton;

	public GameObject passPointer;

	public GameObject shootButton;

	public GameObject shootPointer;

	public GameObject sprintButton;

	public GameObject sprintPointer;

	public GameObject powerButton;

	public GameObject joystickButton;

	public GameObject exitButton;

	public GameObject cameraButton;

	/// <summary>
	/// Static, so outside scripts can check which step is active.
	/// </summary>
	public static TutorialState state;

	public static PlayerTrainingManager instance
	{
		get
		{
			return tInstance;
		}
	}

	public void Awake()
	{
		// Sets training mode before anything else, including on an instance that is about to be
		// destroyed.
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		if (tInstance == null)
		{
			tInstance = this;
		}
		else
		{
			UnityEngine.Debug.Log("DESTROY");
			UnityEngine.Object.Destroy(base.gameObject);
		}
		this.goalCube = GameObject.FindGameObjectWithTag("goalCube");
		this.ball = GameObject.FindGameObjectWithTag("Ball").GetComponent<Ball>();
		this.goalPointer.SetActive(false);
	}

	private void Start()
	{
		this.shootArrow.SetActive(false);
		this.arrow.SetActive(false);
		this.passButton.SetActive(false);
		this.shootButton.SetActive(false);
		this.sprintButton.SetActive(false);
		this.powerButton.SetActive(false);
		this.cameraButton.SetActive(false);
		this.message.text = "lets start training.";
		// Each prompt is written into the UILocalize key and localization is reloaded, so the
		// English text acts as the lookup key for its translation.
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		// Delays the first step by 1 second after the intro message.
		Invoke("callCollectBall", 1f);
	}

	public void callCollectBall()
	{
		this.arrow.SetActive(true);
		state = TutorialState.NO_OWNER;
		this.shootArrow.SetActive(false);
		this.message.text = "control your player with joystick";
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
	}

	/// <summary>
	/// Picks the next step from the flags. For example, pass done with shoot and sprint not done
	/// goes to callShoot, and all three done goes to callCamera. Any other mix, such as shoot done
	/// without pass, ends the tutorial.
	/// </summary>
	public void collectedBall()
	{
		this.arrow.SetActive(false);
		this.message.text = "Great!!!";
		this.ballPointer.SetActive(false);
		// Re-arms the no-ball watch in Update for the next loss of possession.
		this.movementFlag = false;
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		state = TutorialState.OWNER;
		if (passFlag && shootFlag && sprintFlag)
		{
			Invoke("callCamera", 1f);
		}
		else if (passFlag && shootFlag && !sprintFlag)
		{
			Invoke("callSprint", 1f);
		}
		else if (passFlag && !shootFlag && !sprintFlag)
		{
			Invoke("callShoot", 1f);
		}
		else if (!passFlag && !shootFlag && !sprintFlag)
		{
			Invoke("callPass", 1f);
		}
		else
		{
			Invoke("tutorialCompleted", 1f);
		}
	}

	public void joystickCompleted()
	{
		this.message.text = "Great!!!";
		this.ballPointer.SetActive(false);
	}

	public void callPass()
	{
		state = TutorialState.PASS;
		this.message.text = "give pass to other player";
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		this.passButton.SetActive(true);
	}

	public void PassCompleted()
	{
		state = TutorialState.PASS_PERFORMED;
		this.passFlag = true;
		this.passButton.SetActive(false);
		this.message.text = "Great!!!";
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		this.passFlagObject.GetComponent<TweenScale>().enabled = true;
		this.passPointer.SetActive(false);
		// The shoot step follows 1 second after a pass, without waiting for the ball to be
		// collected again.
		Invoke("callShoot", 1f);
	}

	public void callShoot()
	{
		state = TutorialState.SHOOT;
		this.shootArrow.SetActive(true);
		this.goalPointer.SetActive(true);
		this.message.text = "go inside Defensive End (DE) & shoot the ball";
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		this.shootButton.SetActive(true);
	}

	public void ShootCompleted()
	{
		state = TutorialState.SHOOT_PERFORMED;
		this.shootFlag = true;
		this.goalPointer.SetActive(false);
		this.shootArrow.SetActive(false);
		this.shootButton.SetActive(false);
		this.shootPointer.SetActive(false);
		this.message.text = "Great!!!";
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		this.shootFlagObject.GetComponent<TweenScale>().enabled = true;
		Invoke("callSprint", 1f);
	}

	public void callSprint()
	{
		state = TutorialState.SPRINT;
		this.message.text = "press sprint button while running";
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		this.sprintButton.SetActive(true);
	}

	public void SprintCompleted()
	{
		this.message.text = "Great!!!";
		this.sprintFlag = true;
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		this.sprintFlagObject.GetComponent<TweenScale>().enabled = true;
		this.sprintButton.SetActive(false);
		this.sprintPointer.SetActive(false);
		// Ends after 0.5 seconds. This path does not go through callCamera.
		Invoke("tutorialCompleted", 0.5f);
	}

	public void callCamera()
	{
		state = TutorialState.CAMERA;
		this.message.text = "press camera button to view two other camera angles.";
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		this.cameraButton.SetActive(true);
	}

	public void cameraChanged()
	{
		this.message.text = "Great!!!";
		this.cameraFlag = true;
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		Invoke("tutorialCompleted", 0.5f);
	}

	/// <summary>
	/// Records the map level as completed with value 3, which differs from the 1 used by the exit
	/// button. It re-enables every control for free practice and returns to the map after 10
	/// seconds.
	/// </summary>
	public void tutorialCompleted()
	{
		state = TutorialState.FINISHED;
		global::Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(GameConstants.MapLevelNo, 3);
		this.message.text = "do more practice and be the best footfaller";
		this.exitButton.SetActive(true);
		this.passButton.SetActive(true);
		this.shootButton.SetActive(true);
		this.sprintButton.SetActive(true);
		this.cameraButton.SetActive(true);
		this.message.GetComponent<UILocalize>().key = this.message.text;
		Localization.LoadAndSelect(Localization.language);
		Invoke("goToMapMenu", 10f);
	}

	private void finishTrainingMode()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void goToMapMenu()
	{
		MenuManager.state = MenuManager.MenuState.MAP_MENU;
		ControllerScript.LoadLevelMenuScene();
	}

	/// <summary>
	/// During the shoot step, shows the arrow while the ball owner's z is at least 0.5 beyond the
	/// goal cube's z. For example, a difference of 3 shows it and 0.2 hides it.
	/// </summary>
	private void Update()
	{
		if (state == TutorialState.SHOOT && this.ball.owner != null)
		{
			float distanceToGoal = this.ball.owner.transform.position.z - this.goalCube.transform.position.z;
			if (distanceToGoal < 0.5f)
			{
				this.shootArrow.SetActive(false);
			}
			else
			{
				this.shootArrow.SetActive(true);
			}
		}
		if ((bool)this.ball.owner)
		{
			this.timeWithoutBall = 0f;
		}
		else
		{
			this.timeWithoutBall += Time.deltaTime;
		}
		// After more than 2 seconds without any owner, the collect prompt returns once.
		// movementFlag blocks repeats until collectedBall clears it.
		if (this.timeWithoutBall > 2f && !this.movementFlag)
		{
			callCollectBall();
			this.movementFlag = true;
		}
	}

	/// <summary>
	/// Loads the map scene and records the level as completed with value 1.
	/// </summary>
	public void exitButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAP_MENU;
		ControllerScript.LoadLevelMenuScene();
		global::Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap.CompleteLevel(GameConstants.MapLevelNo, 1);
	}
}
