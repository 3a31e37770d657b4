using UnityEngine;

/// <summary>
/// Singleton holder for particle spawning; the first instance to run Start claims current and any
/// later one destroys its own GameObject.
/// </summary>
public class GM : MonoBehaviour {
	//Global Variable of Class GM
	public static GM current; // GM singleton

	//i use these next variable to get particle
	public GameObject[] particle;

	//this is set for get position to random position for particle
	Camera Main;

	//start function
	void Start() {
		//this variable for singleton check to be only in one object
		if (current == null) {
			current = this; // this is set that class GM is singleton
		} else {
			// Destroys the whole GameObject, so other components on a duplicate GM go with it.
			Destroy (this.gameObject); // Kill other GM
		}
		
		//get Main Camera
		Main = Camera.main;
		
	}
	
	//for get position to random position for particle
	public void getParticle(int i, Vector3 v) {
		//check with Global variable EnableParticle
		if (paraGlobal.EnableParticle) {
			//Finds the address of an Particle GameObject using tag
			GameObject g = GameObject.FindGameObjectWithTag ("Particle");
			
			//Check if the data obtained is available or not if not we create a GameObject named ParticlePool
			if (g == null) {
				// Created on first use so spawned particles share one parent that destroyParticles
				// can remove in a single call.
				g = new GameObject ("ParticlePool");
				g.tag = "Particle";
			}
			
			//get Main Camera position
			Vector3 CamPos = Main.transform.position;
			// The camera position read above is overwritten here, so particles always spawn at v.
			CamPos = v;
			
			//Check whether length of array particle is greater than particle floor and i is less than particle array
			if (particle.Length > 0 && i < particle.Length) {
				
				//New instantiate to get each style and position to show an particle automatically
				GameObject p = (GameObject)Instantiate (particle [i], CamPos, Quaternion.identity);
				
				//put the instantiate object in pool
				p.transform.parent = g.transform;
			}
		}
	}
	
	//for destroy every particle in current scene
	public void destroyParticles() {
		//destroy particle pools by get tag named "Particle"
		Destroy (GameObject.FindGameObjectWithTag ("Particle"));
	}
}
