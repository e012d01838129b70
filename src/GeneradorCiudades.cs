using System;
using UnityEngine;
using System.Collections;

/**
	Clase que se encarga de generar una ciudad aleatoria de edificios
*/
public class GeneradorCiudades : MonoBehaviour
{
	/* ************************************************	*
	*	ATRIBUTOS MODIFICABLES DESDE EL INSPECTOR		*
	* ************************************************	*/
	/* RELACIONADOS CON LA CREACIÓN Y GENERACIÓN		*/
	
	// Array de edificios
	public GameObject[] array_edificios;
	// Objeto base de la ciudad, que servirá para que los edificios no se superpongan
	public GameObject base_ciudad;
	
	// Ancho máximo de la ciudad
	public int ancho = 100;
	// Largo máximo de la ciudad
	public int largo = 100;
	// Altura máxima que pueden tener los edificios de la ciudad
	public int alturaMaxima = 100;
	// Altura minima que pueden tener los edificios de la ciudad
	public int alturaMinima = 25;
	
	// Materiales de la ciudad
	public Material material1;
	public Material material2;
	public Material material3;
	public Material material4;
	public Material material5;
	
	// Delay que tiene en segundos la creación de los edificios
	public float retardo_creacion = 0.01f;
	
	// Int que guardará si la ciudad fue guardada
	private int ciudadGuardadaInt;
	
	/// <summary>
	/// Start runs once: it reads the saved flag (0 if the key was never written), places the ground
	/// base, then starts generation.
	/// </summary>
	void Start () 
	{
		// El int que guarda si la ciudad fue guardad es la variable que guardaddas en el player prefs
		ciudadGuardadaInt = PlayerPrefs.GetInt("CiudadGuardadaInt");
		
		// Instancia y coloca el objeto base de la ciudad
		GameObject nueva_base = (GameObject)Instantiate(base_ciudad);
		nueva_base.transform.parent = this.gameObject.transform;
		
		// Ajusta la base a los parámetros de ancho y alto de la ciudad
		Vector3 escala_base = nueva_base.transform.localScale;
		// The base is scaled to twice the city size and centred at half of it. With ancho = 100
		// that gives scale x 200 and an offset of 50. The offset uses integer division, so 101 / 2
		// gives 50.
		escala_base.x = ancho * 2;
		nueva_base.transform.localScale = escala_base;
		// localScale returns a copy, so it is read again, edited and assigned back for each axis.
		escala_base = nueva_base.transform.localScale;
		escala_base.z = largo * 2;
		nueva_base.transform.localScale = escala_base;
		nueva_base.transform.position = new Vector3 (transform.position.x + ancho / 2, 
												 	 transform.position.y,
													 transform.position.z + largo / 2);
		
		// Inicializa la corutina de generación de buildings
		StartCoroutine(Generar());
	}
	
	/**
	
	Funcion que genera la ciudad
	
	*/
	public IEnumerator Generar()
	{
		/**
		
		Tras el retardo de creación creará edificios aleatorios de la matriz array_edificios. Cada uno lo parenteará a la ciudad, que será el padre de los demás objetos creados, y dará una forma de rejilla
		
		*/
		
		yield return new WaitForSeconds(retardo_creacion);
		
		// Cells are 100 units apart, so with the default 100 x 100 only the cell at (0, 0) is ever
		// tried.
		for(int x = 0; x < ancho; x = x + 100){
			for(int z = 0; z < largo; z = z + 100){
				// Este numero random hara que elija si se crea el edificio o no y crea una ciudad más aleatoria
				int crear_edificio = UnityEngine.Random.Range(0,2);
				// The int overload of Range excludes its maximum, so the result is 0 or 1, roughly
				// a half chance per cell.
				if (crear_edificio == 1){
					// array_edificios must hold at least one prefab, since the index is drawn from
					// [0, Length).
					GameObject block= (GameObject)Instantiate(array_edificios[UnityEngine.Random.Range(0,array_edificios.Length)]);
					block.transform.position = new Vector3 (transform.position.x + x,
															transform.position.y ,
															transform.position.z + z);
					
					
					// Ajusta su altura
					float altura = UnityEngine.Random.Range(alturaMinima,alturaMaxima);
					Vector3 escala = block.transform.localScale;
					escala.y = altura;
					// Only the y scale changes; x and z keep the prefab's own scale.
					block.transform.localScale = escala;
					
					// Lo pone como hijo de la cuidad
					block.transform.parent = this.gameObject.transform;
				}
			}
		}
	}
	
	public void OnGUI() {
		// The button is drawn at a fixed pixel rect and is checked on every GUI event.
		if(GUI.Button(new Rect(25, 25, 100, 50), "Guardar Ciudad")){
			PlayerPrefs.SetInt ("CiudadGuardadaInt", ciudadGuardadaInt);
		}
	}
}
