/*
 * Gives six Holdable hooks and disableBox empty bodies, so none of them does anything.
 */
using UnityEngine;

public class CanHold : Holdable {
	
	public override void Prepare() {}
	
	public override void StartHold() {}
	
	public override void Holding() {}
	
	public override void Moving() {}
	
	public override void FinishHold() {}
	
	public override void End() {}
	
	public void disableBox() {
		
	}
}
