using UnityEngine;
[ExecuteInEditMode]
public class PathWay : MonoBehaviour {

	/// <summary>
	/// Filled in Start from this object's child transforms, ordered as in the hierarchy.
	/// </summary>
	public Transform[] nodes;

	public bool isCircular;
	// Use this for initialization
	void Start () {
		Transform[] temp = GetComponentsInChildren<Transform>();
		// GetComponentsInChildren includes this object's own transform first, so it is skipped and
		// only the children become nodes.
		nodes = new Transform[temp.Length-1];

		for(int i=0;i<nodes.Length;i++){
			nodes[i]=temp[i+1];
		}
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=0;i<nodes.Length-1;i++){
			Debug.DrawLine(nodes[i].position-Vector3.down,nodes[i+1].position-Vector3.down,Color.magenta);
		}
	}
}
