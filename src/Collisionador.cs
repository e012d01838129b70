using UnityEngine;
using System.Collections;

[System.Serializable]
public class Collisionador : MonoBehaviour {

private AudioSource sonido_impacto;
public AudioClip clip_impacto;
public GameObject particulas_impacto;			// Indicador de impacto en los monoplazas IA.
private bool desactivar_impactos;		// Para que no explote todo el rato al chocarse con la valla.
private PoolManager script_pool_manager;

	public void Awake () {
		script_pool_manager = GameObject.Find("PoolManager").GetComponent<PoolManager>();
		// Each object carrying this script gets its own source, so impacts on different objects
		// can overlap.
		sonido_impacto = gameObject.AddComponent<AudioSource>();		// Añado un sonido independiente a cada rueda.
		// Seteamos los parámetros del sueno de impacto
		sonido_impacto.pitch = 0.7f;
		sonido_impacto.volume = 0.5f;
		sonido_impacto.clip = clip_impacto;
		sonido_impacto.playOnAwake = false;			// No se escuchará hasta que se active.
	}
	
	public void OnCollisionEnter (Collision colision) {
		// Only hits with an object named "PlayerIA" or tagged "Muro" count.
		if(colision.gameObject.name == "PlayerIA" || colision.gameObject.tag == "Muro")
			if(!desactivar_impactos){		// Paso solo si no he chocado hace 1,5s
				// The flag is raised before the coroutine starts, so further hits within the next
				// 1.5 s play no sound and apply no damage.
				desactivar_impactos = true;
				StartCoroutine(ActivarImpactos(1.5f));
				EfectoImpacto();
				// Si el monoplaza se choca contra otro monoplaza, el piloto IA contra el que choca es penalizado:
				if(colision.gameObject.name == "PlayerIA")
					colision.gameObject.GetComponent<DamageManagerIA>().ApplyDamage(100);
			}
	}
	
	public IEnumerator ActivarImpactos(float t){
		yield return new WaitForSeconds(t);
		desactivar_impactos = false;
	}
	
	public void EfectoImpacto(){	// Reproducción sonido.
		// PlayOneShot takes the clip as its argument, so the source's own clip setting does not
		// affect this call.
		sonido_impacto.PlayOneShot(clip_impacto);
	}
}
