/*
 * Keeps waypoint links two-way: on Start each waypoint adds itself to every listed neighbour's
 * list if absent and drops null entries, and in the editor it draws a cube plus lines to
 * neighbours.
 */
using UnityEngine;
using System.Collections.Generic;

public class Waypoint : MonoBehaviour {
    [SerializeField]
    private List<Waypoint> neighbours;
    
    void Start() {
		for(int i=0;i<neighbours.Count;i++){
			Waypoint neighbour = neighbours[i];
			if(neighbour != null && !neighbour.neighbours.Contains(this)){
				neighbour.neighbours.Add(this);
			}
			
			if(neighbour == null){
				neighbours.RemoveAt(i);
				i--;
			}
		}
    }
	
	void Update () {
	
	}

	public void OnDrawGizmos() {
		Gizmos.DrawWireCube(transform.position, Vector3.one * 0.5f);  
		
		foreach(Waypoint waypoint in neighbours){
			if(waypoint != null){
				Gizmos.DrawLine(transform.position,waypoint.transform.position);
			}
		}
	}
}
