using UnityEngine;

/**
	Clase que se encarga de la configuración de la iluminación, la niebla, la luz y el skybox de la escena.
*/
public class ConfiguracionRenderSetting : MonoBehaviour
{
	/* ************************************************	*
	*	ATRIBUTOS MODIFICABLES DESDE EL INSPECTOR		*
	* ************************************************	*/
	// ILUMINACIÓN HORA
	// Color base de la iluminación ambiental de la escena
	public Color iluminacion_color_despejado;

	// COLOR DE LA NIEBLA
	public Color color_niebla_despejado;
	
	// Intensidad de la luz
	public float intensidad_luz_despejado;

	// SKYBOX

	// Lista con los skyboxes de cielo soleado
	public  Material[] array_skybox_soleado;
		
	// DESACTIVAR SOMBRAS
	public bool desactivar_sombras;

	/* ************************************************	*
	*	OTROS ATRIBUTOS									*
	* ************************************************	*/	

	// Luz principal de la escena
	private Light luz;
	
	/// <summary>
	/// An active object named "Luz_1" with a Light must exist, or the light lines below fail.
	/// </summary>
	void Start ()
	{
		// Definimos el Gameobject de la luz como luz
		luz = (Light)GameObject.Find("Luz_1").GetComponent(typeof(Light));

		// Definimos el estado de la niebla
		RenderSettings.fogMode = FogMode.Exponential;
		// Start and end distances only apply to linear fog, so in exponential mode these two lines
		// have no visible effect.
		RenderSettings.fogStartDistance = 100;
		RenderSettings.fogEndDistance = 200;
		// Exponential fog keeps exp(-density*distance) of the original colour: at 200 units
		// exp(-0.6) leaves about 55 percent.
		RenderSettings.fogDensity = 0.003f;
		RenderSettings.fogColor = color_niebla_despejado;
		RenderSettings.fog = true;

		// Definimos el color de la luz ambiental
		RenderSettings.ambientLight = iluminacion_color_despejado;

		// Cambiamos el skybox soleado
		CambiarSkyBoxSoleado();

		// Actualizamos la intensidad de la luz
		luz.light.intensity = intensidad_luz_despejado;

		// Si se desactiva la opción de que se generen sombras...
		if(desactivar_sombras){
			// Establecemos como LightShadows.None el atributo de sombras de la luz
			luz.light.shadows = LightShadows.None;
		}
	}
	
	/**

	Función que cambia el skybox a soleado
	
	*/
	public void CambiarSkyBoxSoleado()
	{
		// Only the first material is used; an empty array throws here and skips the light settings
		// that follow in Start.
		RenderSettings.skybox = array_skybox_soleado[0];
	}
}
