/*
 * Moves its object along a PathWay's nodes. Each frame it turns toward the current node and steps
 * forward, and within 2 units it moves on to the next node. On a circular path the index wraps to
 * 0; otherwise the component turns itself off after the last node. Start picks node
 * currentNodeIndex, or, with isCustomStart, the node whose name matches objectToMoveTowards.
 */
using UnityEngine;
//to follow the pathway for the train 
public class Way_Points : MonoBehaviour {

	public  Transform objectToMoveTowards;
	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex=0;
	Transform currentNodeTransform;

	public bool isCustomStart = false;

	bool follow=true;
	// Use this for initialization
	void Start () {
		follow = false;
		Debug.Log("TrainWayPointFollow starts");
		if (isCustomStart) {
			setCustomStartNode (objectToMoveTowards.gameObject);
		}else{
			currentNodeTransform= path.nodes[currentNodeIndex].transform;
			
		}
		objectToMoveTowards = currentNodeTransform;
		follow = true;
	}
	
	// Update is called once per frame
	void Update () {	
		if(follow){
			// Both factors are clamped to 1, so the turn never goes past the target and the object
			// moves at most 1 unit per frame. Speed 30 with a 0.02 s frame moves 0.6 units.
			float step =Mathf.Clamp01 ( turnSpeed *Time.deltaTime);
						
			transform.rotation=Quaternion.Slerp ( transform.rotation , Quaternion.LookRotation(objectToMoveTowards.transform.position-transform.position) , step);
			float step2 = Mathf.Clamp01(speed*Time.deltaTime);
			transform.position +=  transform.forward*step2;
			Debug.DrawLine ( transform.position , objectToMoveTowards.transform.position ,Color.cyan);
			checkAndChangeNextNode ();
			
				}
		}
		
	
	void checkAndChangeNextNode(){
		if((transform.position-path.nodes[currentNodeIndex].transform.position).magnitude<2.0f){
			currentNodeIndex++;
			if(currentNodeIndex<path.nodes.Length){
				objectToMoveTowards=path.nodes[currentNodeIndex];			
			}
		}		

		// The wrap happens as soon as the index reaches the last node, so the object never steers
		// toward it on a circular path. With 4 nodes, reaching node 2 sends it back to node 0.
		if(path.isCircular && path.nodes.Length-1==currentNodeIndex){
			currentNodeIndex=0;
			objectToMoveTowards=path.nodes[currentNodeIndex];
			currentNodeTransform=path.nodes[currentNodeIndex].transform;

		}
		if(currentNodeIndex>=path.nodes.Length){
			currentNodeIndex--;
			transform.GetComponent<Way_Points>().enabled=false;

		}
	}
	//setting a path whether at start or changing the path mid way
	public void setNewPath(PathWay path_){
		Debug.Log("setting New Path for"+this.gameObject.name);		
		path=path_;
		currentNodeIndex=0;
		objectToMoveTowards=path.nodes[currentNodeIndex];
		currentNodeTransform=path.nodes [currentNodeIndex].transform;
		// follow stays false after this, so Update does not move the object until
		// setCustomStartNode sets it to true.
		follow = false;
		

	}
	public void setCustomStartNode(GameObject customStartNode){
		Debug.Log("setting new path with custom node");

		for(int i=0;i<path.nodes.Length;i++){
			if(customStartNode.name==path.nodes[i].name){
				Debug.Log("---->customNodeIndex:"+i);
				currentNodeIndex=i;
				objectToMoveTowards=path.nodes[i];
				currentNodeTransform=objectToMoveTowards.transform;
				break;
			}
		}
		follow = true;
	}
}
