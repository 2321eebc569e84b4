/*
 * Returns a weighted random index: with weights {1,3} and a draw of 2, index 0 is passed, leaving
 * 1 < 3, so index 1 is returned.
 */
using UnityEngine;

public class Probabilities {
	public static int GetRandomFromList(float[] probabilities ){
		float total = 0;
		
		foreach (float item in probabilities) {
			total+=item;
		}
		float randomPoint = Random.value * total;
		
		for(int i = 0;i< probabilities.Length;i++){
			if(randomPoint < probabilities[i]){
				return i;
			}else{
				randomPoint-=probabilities[i];
			}
		}
		// Reached when the draw equals the total; an empty array gives -1.
		return probabilities.Length -1;
	}
}
