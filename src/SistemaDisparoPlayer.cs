using UnityEngine;

// El arma del coche del player: cada boton de disparo dispara una bala del pool por la boca de su rifle
public class SistemaDisparoPlayer : MonoBehaviour {

	public GameObject punto_disparo_alto;	// La boca del rifle alto
	public GameObject punto_disparo_bajo;	// La boca del segundo rifle
	private float retardo_disparo;
	private float tiempo_disparo;
	private float velocidad_bala;
	private GUITexture boton_disparo_alto;
	private GUITexture boton_disparo_bajo;
	private GestionarSalida script_gestionar_salida;
	private ParametrosEspecialesCoche script_parametros_especiales_coche;
	private PoolManager script_pool_manager;
	
	public SistemaDisparoPlayer(){
		retardo_disparo = 0.12f;
		velocidad_bala = 200;	// La ventaja de mayor alcance: +0,1 s de vida de la bala son +20 metros
	}
	
	public void Start () {
		boton_disparo_alto = GameObject.Find("DisparoAlto").GetComponent<GUITexture>();
		boton_disparo_bajo = GameObject.Find("DisparoBajo").GetComponent<GUITexture>();
		script_gestionar_salida = GameObject.Find("GameLogic").GetComponent<GestionarSalida>();
		script_parametros_especiales_coche = GetComponent<ParametrosEspecialesCoche>();
		script_pool_manager = GameObject.Find("PoolManager").GetComponent<PoolManager>();
	}
	
	public void Update () {
		// Solo tras la salida y con el juego sin pausa
		if(!script_gestionar_salida.GetSalidaPermitida() || Time.timeScale == 0)
			return;
		for(int i = 0; i < Input.touchCount; i++){
			// Cada toque dispara; mantenido, vuelve a disparar cada retardo_disparo
			if(Input.GetTouch(i).phase != TouchPhase.Began && Time.time < tiempo_disparo)
				continue;
			if(boton_disparo_alto.HitTest(Input.GetTouch(i).position))
				Disparar(punto_disparo_alto);
			else if(boton_disparo_bajo.HitTest(Input.GetTouch(i).position))
				Disparar(punto_disparo_bajo);
		}
	}
	
	// Una bala hacia delante y una de munición menos; sin munición no dispara
	public void Disparar (GameObject punto) {
		// Checked before taking from the pool, so an empty magazine activates no bullet.
		if(script_parametros_especiales_coche.GetMunicion() <= 0)
			return;
		GameObject bala = script_pool_manager.ActivarBullet_0(punto);
		// The pool can return null; then no ammo is spent and the delay is not restarted.
		if(bala == null)
			return;
		bala.rigidbody.velocity = punto.transform.TransformDirection(Vector3.forward) * velocidad_bala;
		script_parametros_especiales_coche.SetMunicion(script_parametros_especiales_coche.GetMunicion() - 1);
		tiempo_disparo = Time.time + retardo_disparo;
	}
}
