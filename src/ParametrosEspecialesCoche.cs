using UnityEngine;
using System;

/// <summary>
/// Per-car health, ammo and fuel. The public *_original fields are the per-match starting values
/// set in the inspector and adjusted once by Start; the private fields are the current values that
/// play changes.
/// </summary>
[Serializable]
public class ParametrosEspecialesCoche : MonoBehaviour {

	//Declaración de variables

	//Salud original que tendrá el coche a principio de cada partida
	public float salud_original;

	//Munición original que tendrá el coche a principio de cada partida
	public int municion_original;

	//Gasolina original que tendrá el coche a principio de cada partida
	public float gasolina_original;

	//Variables de salud, munición y gas para el coche

	//Actual indicador de salud
	private float salud;

	//Actual indicador de munición
	private int municion;

	//Actual indicador de gasolina
	private float gasolina;

	//Script de parámetros del coche
	private ParametrosCoche script_parametros_coche;

	//Métodos

	//Colocar o obtener el valor de los atributos de las variables referentes a la salud, municón y gas original del coche con "set" y "get"
	//Colocar o obtener el valor de los atributos de las variables referentes a la salud, municón y gas del coche en cada momento con "set" y "get"
	public virtual void SetSaludOriginal (float s) {
	
		//Asignar el valor original de salud que se le pasa al método al valor original de salud del script
		salud_original = s;

		//Asignar el valor total de salud que es igual al valor original de salud del script al valor actual de salud del script
		salud = salud_original;

		return;
		
	}//Fin del método SetSaludOriginal
	
	/// <summary>
	/// Like SetSaludOriginal, this also refills the current value. Start bonuses apply only to an
	/// original already set when Start runs; a value set afterwards gets none.
	/// </summary>
	public virtual void SetMunicionOriginal (int m) {
	
		//Asignar el valor original de munición que se le pasa al método al valor original de munición del script
		municion_original = m;

		//Asignar el valor total de munición que es igual al valor original de municion del script al valor actual de municion del script
		municion = municion_original;

		return;
		
	}//Fin del método SetMunicionOriginal
	
	public virtual void SetGasolinaOriginal (float g) {
	
		//Asignar el valor original de gasolina que se le pasa al método al valor original de gasolina del script
		gasolina_original = g;

		//Asignar el valor total de gasolina que es igual al valor original de gasolina del script al valor actual de gasolina del script
		gasolina = gasolina_original;

		return;
		
	}//Fin del método SetGasolinaOriginal
	
	public virtual float GetSaludOriginal () {
	
		//Devolver el valor original de salud que presenta el coche que tiene el script
		return salud_original;
		
	}//Fin del método GetSaludOriginal
	
	public virtual int GetMunicionOriginal () {
	
		//Devolver el valor original de munición que presenta el coche que tiene el script
		return municion_original;
		
	}//Fin del método GetMunicionOriginal
	
	public virtual float GetGasolinaOriginal () {
	
		//Devolver el valor original de gas que presenta el coche que tiene el script
		return gasolina_original;
		
	}//Fin del método GetGasolinaOriginal
	
	//Actualizar el valor de salud, munición y gas del script con el valor pasado por los métodos "set"
	//Devolver el valor de salud, munición y gas del script con el valor pasado por los métodos "get"
	public virtual void SetSalud (float s) {
	
		//Asignar el valor de salud que se le pasa al método al valor de salud del script
		salud = s;

		return;
		
	}//Fin del método SetSalud
	
	/// <summary>
	/// No clamping is done: negative values or values above the original are stored as given.
	/// </summary>
	public virtual void SetMunicion (int m) {
	
		//Asignar el valor de munición que se le pasa al método al valor de munición del script
		municion = m;

		return;
		
	}//Fin del método SetMunicion
	
	public virtual void SetGasolina (float g) {
	
		//Asignar el valor de gasolina que se le pasa al método al valor de gasolina del script
		gasolina = g;

		return;
		
	}//Fin del método SetGasolina
	
	public virtual float GetSalud () {
	
		//Devolver el valor de salud que tiene el script
		return salud;
		
	}//Fin del método GetSalud
	
	public virtual int GetMunicion () {
	
		//Devolver el valor de munición que tiene el script
		return municion;
		
	}//Fin del método GetMunicion
	
	public virtual float GetGasolina () {
	
		//Devolver el valor de gasolina que tiene el script
		return gasolina;
		
	}//Fin del método GetGasolina

	/// <summary>
	/// The component is fetched in Awake so it is ready when Start raises the engine torque.
	/// GetComponent returns null if the car has no ParametrosCoche, and Start would then throw when
	/// ventaja_mas_potencia is set.
	/// </summary>
	public virtual void Awake () {

		//Al iniciarse, asignar a las variables el script del coche que le pertenece
		script_parametros_coche = (ParametrosCoche) GetComponent(typeof(ParametrosCoche));

		return;

	}//Fin del método Awake

	//Al iniciarse el nivel
	public virtual void Start () {

		//Ventaja misiles activados: la munición original se reduce a la mitad
		if (VariablesGlobales.ventaja_misiles_activados) {

			// Integer division drops the remainder, so 7 rounds becomes 3. This runs before the
			// 1.5 multiplier, and the order changes the result: 7 gives 3 and then 4, while
			// multiplying first would give 10 and then 5.
			municion_original /= 2;

		}//Fin del if

		//Ventaja más salud: aumentar 50 de salud
		if (VariablesGlobales.ventaja_mas_salud) {

			// Start changes the original values themselves, so every later restore refills to the
			// boosted maximum, not the inspector value.
			salud_original += 50;

		}//Fin del if

		//Ventaja gasolina extra: aumentar 50 de gasolina
		if (VariablesGlobales.ventaja_gasolina_extra) {

			gasolina_original += 50;

		}//Fin del if

		//Ventaja cargadores ampliados: más munición en el depósito del coche
		if (VariablesGlobales.ventaja_cargadores_ampliados) {

			//Incremento de un 50% en la munición del coche
			municion_original = (int) (municion_original * 1.5f);

		}//Fin del if

		//Asignar el valor de salud, munición y gasolina que le queda al coche
		salud = salud_original;
		// The current values are copied only after all the bonuses are applied, so a match starts
		// at the boosted values.
		municion = municion_original;
		gasolina = gasolina_original;

		//Ventaja más potencia: el coche tendrá más potencia de aceleración
		if (VariablesGlobales.ventaja_mas_potencia) {

			//Incrementar la potencia del motor
			script_parametros_coche.SetEngineTorque(script_parametros_coche.GetEngineTorque() + 20);

		}//Fin del if

		return;

	}//Fin del método Start

	//Restaurar parámetros especiales
	public virtual void RestaurarParametrosEspeciales () {

		//Asignar el valor de salud, munición y gasolina que le queda al coche con el valor original
		salud = salud_original;
		// This restores all three values to the originals, which already include the Start
		// bonuses.
		municion = municion_original;
		gasolina = gasolina_original;	

		return;

	}//Fin del método RestaurarParametrosEspeciales

	//Restaurar salud del coche
	public virtual void RestaurarSalud () {

		//Restaurar única y exclusivamente la salud del coche
		salud = salud_original;

		return;

	}//Fin del método RestaurarSalud

	public virtual void RestaurarMunicion () {

		//Restaurar única y exclusivamente la munición del coche
		municion = municion_original;

		return;

	}//Fin del método RestaurarMunicion

	public virtual void RestaurarGasolina () {

		//Restaurar única y exclusivamente la gasolina del coche
		gasolina = gasolina_original;

		return;

	}//Fin del método RestaurarGasolina

}//Fin del script
