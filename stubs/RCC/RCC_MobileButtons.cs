// Stand-in for Realistic Car Controller's touch controls: keeps the chosen control scheme.
using UnityEngine;

public class RCC_MobileButtons : MonoBehaviour
{
	public int controller;

	public void ChangeController(int index)
	{
		controller = index;
	}
}
