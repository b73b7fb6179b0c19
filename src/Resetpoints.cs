/*
 * In the editor, draws white lines between this object's children in hierarchy order, rebuilding
 * the list on every gizmo pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class Resetpoints : MonoBehaviour
{

	List<Transform> path;
	Color rayColor = Color.white;

	
	void OnDrawGizmos()
	{
		Gizmos.color = rayColor;
		Transform[] path_objs = transform.GetComponentsInChildren<Transform>();
		
		path = new List<Transform>();
		
		foreach(Transform path_obj in path_objs)
		{
			if(path_obj != transform)
			{
				path.Add(path_obj);
			}
		}

		for(int i =0;i<path.Count;i++)
		{
			Vector3 position = path[i].position;
			if(i > 0)
			{
				Vector3 previos = path[i-1].position;
				Gizmos.DrawLine(previos ,position);
				
				// Every point but the first gets a sphere; the first only starts the first line.
				Gizmos.DrawWireSphere(position , 0.1f);
			}

		}
	}
}
