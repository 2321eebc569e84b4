using UnityEngine;

public class Probabilities {
	public static int GetRandomFromList(float[] probabilites ){
		float total = 0;
		
		foreach (float item in probabilites) {
			total+=item;
		}
		float randomPoint = Random.value * total;
		
		for(int i = 0;i< probabilites.Length;i++){
			if(randomPoint < probabilites[i]){
				return i;
			}else{
				randomPoint-=probabilites[i];
			}
		}
		return probabilites.Length -1;
	}
}
