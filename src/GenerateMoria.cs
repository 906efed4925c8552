/*
 * Builds a floor at startup from 17 by 9 = 153 copies of prefFloor, 10 units apart, with x from
 * -105 to 55 and z from -45 to 35.
 */
using UnityEngine;

public class GenerateMoria : MonoBehaviour {

	public Transform prefabPillar;
	public Transform prefabCeiling;
	public Transform prefWall;
	public Transform prefFloor;

	// Use this for initialization
	void Start () {
		//床を生成
		for(int x = 0;x <= 16;x++){
			for(int z = 0;z <= 8;z++){
				Instantiate(prefFloor,
				new Vector3((-10.5f + x) * 10, -0.2f, (-4.5f + z) * 10),
				Quaternion.identity);
			};
		};
	}
}
