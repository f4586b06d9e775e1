/*
 * In the editor, draws gizmo lines from each child transform to the one before it, in hierarchy
 * order, starting at the second child.
 */
using UnityEngine;
public class PathShow : MonoBehaviour
{
	public Transform [] AllPaths;
	public Color Cgizmoz;
	void OnDrawGizmos()
	{
		//find it...
		AllPaths=transform.GetComponentsInChildren<Transform>();
		for(int i=0; i <AllPaths.Length; i++)
		{	//draw gizmos
			if(i>1 && AllPaths[i] != transform)
			{
				int a=i-1;
				Gizmos.DrawLine (AllPaths[a].position,AllPaths[i].position);
			}
		}
	}
}
