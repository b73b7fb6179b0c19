/*
 * On its first ItsMe call only, marks DM's main fan when Imain is 1, spawns MyPrefab for five
 * seconds and hides itself.
 */
using UnityEngine;

public class Fan : MonoBehaviour
{
	public DriveMe DM;
	
	public int Imain;
	public int Check;
	public GameObject MyPrefab;
	public void ItsMe()
	{
		if(Check == 0)
		{
			Check = 1;
			if(Imain == 1)
			{
				DM.IsMainFan = true;
			}
			GameObject obj = Instantiate(MyPrefab,transform.position, transform.rotation) as GameObject;
			Destroy(obj, 5);
			gameObject.SetActive(false);
		}
	}
}
