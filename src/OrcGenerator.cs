/*
 * Spawns orcs in a loop. GenerateOrc creates a random prefab from orcsPoll at a random generation
 * point under this object, then calls itself again after regenerationTime. Every tenth spawn the
 * delay drops by half a second, and it is kept within 2 to 6 seconds. GetOrcTarget gives each new
 * orc a random target point.
 */
using UnityEngine;

public class OrcGenerator : MonoBehaviour {
	static OrcGenerator Instance;
	public GameObject[] orcsPoll;
	public Transform[] genetationPoint;

	public float regenerationTime;

	public GameObject orcParentObj;
	public GameObject[] orcTargetPoints;

	public int counter;
	public int breakPoint;


	// Use this for initialization
	void Start () {
		counter = 0;
		breakPoint = 10;
		orcParentObj = gameObject;
		GenerateOrc ();
	}

	void Awake () {
		Instance = this;
	}

	public static OrcGenerator instance{
		get {
			return Instance;
		}
	}

	public void GenerateOrc(){

		counter++;
		// Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
		// picked.
		Instantiate (orcsPoll [Random.Range (0, orcsPoll.Length)],genetationPoint [Random.Range (0, genetationPoint.Length)].transform.position,Quaternion.identity,orcParentObj.transform);
		// A reduction below takes effect on the next call: starting at 6.0, spawns 11 to 20 wait
		// 5.5 s, and the clamp stops it going under 2.0.
		regenerationTime = Mathf.Clamp (regenerationTime,2.0f,6.0f);
		Invoke ("GenerateOrc", regenerationTime);

		//.................regeneration time decreasing...
		if (counter == breakPoint) {
			regenerationTime -= 0.5f;
			// The next reduction comes ten spawns later.
			breakPoint += 10;
		}
	}

	public GameObject GetOrcTarget(){
		return orcTargetPoints [Random.Range (0,orcTargetPoints.Length)];
	}
	// Update is called once per frame
	void Update () {
		
	}
}
