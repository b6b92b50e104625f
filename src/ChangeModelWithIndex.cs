/*
 * Passes the set index to Model.ChangeItem when a ChangeModel message arrives.
 */
using UnityEngine;

public class ChangeModelWithIndex : MonoBehaviour {

	public ItemManager Model;
	public int index;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void ChangeModel()
	{
		Model.ChangeItem(index);
	}
}
