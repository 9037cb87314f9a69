/// <summary>
/// Serializable record of one player's name, shirt number and four skill stats. The cards read the
/// stats as out of 100, and PlayerListStorage stores the record through JsonUtility.
/// </summary>
[System.Serializable]
public class TeamManagement
{
	
	public string PlayerName;
	public string ShirtNumber;
	public float Aggression;
	public float Dribling;
	public float Physical;
	public float BallControl;

	/// <summary>
	/// Takes the shirt number before the name, the reverse of the field order.
	/// </summary>
	public TeamManagement(string shirtNumber,string name,float aggression,float dribling,float physical,float ballControl)
	{
		PlayerName=name;
		ShirtNumber=shirtNumber;
		
		Aggression=aggression;
		Dribling=dribling;
		Physical=physical;
		BallControl=ballControl;
	}


	void Start () {
	
	}

	
	void Update () {
	
	}
}
