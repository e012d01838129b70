using System;
using UnityEngine;
using Xunit;

public class ConduccionTests : Prueba {

	static readonly string[] ruedas = { "FrontRight", "FrontLeft", "RearRight", "RearLeft" };

	static WheelCollider[] Ruedas () {
		return Array.ConvertAll(ruedas, r => Buscar<WheelCollider>(r + "WheelColliderPlayer"));
	}

	// El par de las cuatro ruedas: delantera derecha, delantera izquierda, trasera derecha, trasera izquierda
	static float[] Par () {
		return Array.ConvertAll(Ruedas(), r => r.motorTorque);
	}

	static float Giro () {
		// Index 1 is the front left wheel.
		return Ruedas()[1].steerAngle;
	}

	static void Pulsa (string boton, float segundos = 0.2f) {
		Sesion.Pulsar(Sesion.Centro(boton), segundos);
	}

	static void Salida (string control, int coche) {
		PlayerPrefs.SetString("Control", control);
		VariablesGlobales.coche_seleccionado = coche;
		Escena("CIRCUITO_0");
		// Waits past the start, before which the controls give no torque.
		Motor.Esperar(7.1f);
	}

	// El coche sale de la parrilla, lejos de donde caen las bombas del dron
	static GameObject Apartar () {
		GameObject coche = Sesion.Buscar("Player");
		coche.transform.position += new Vector3(0, 0, 100);
		return coche;
	}

	[Fact]
	public void LosBotonesDanParALasRuedasTraserasYGiroSegunMarchaYVelocidadSoloTrasLaSalidaYFueraDelBoxes () {
		for (int k = 1; k <= 6; k++)
			PlayerPrefs.SetFloat("Marcha_" + k, 20 * k);
		Escena("CIRCUITO_0");
		GameObject coche = Apartar();
		Pulsa("ControlACELERADOR");
		Assert.Equal(new float[4], Par());
		Motor.Esperar(7);
		Pulsa("ControlACELERADOR");
		// Car 0 drives the rear wheels; braking gives twice the throttle torque, reversed.
		Assert.Equal(new[] { 0f, 0, 50, 50 }, Par());
		Pulsa("ControlFRENAR");
		Assert.Equal(new[] { 0f, 0, -100, -100 }, Par());
		Pulsa("ControlDERECHA", 1);
		Assert.Equal(30, Giro());
		Assert.Null(GameObject.Find("ControlMITAD_IZQUIERDA"));

		// A 108 km/h va en quinta según los límites guardados, y gira la mitad
		coche.rigidbody.velocity = new Vector3(0, 0, 30);
		Pulsa("ControlACELERADOR");
		Assert.Equal(new[] { 0f, 0, 125, 125 }, Par());
		Pulsa("ControlDERECHA", 1);
		// At speed the steering halves: 30 becomes 15.
		Assert.Equal(15, Giro());

		// Inside the pit area the throttle gives no torque.
		Motor.Contacto(coche, Sesion.Buscar("LogicaPitStop"));
		Pulsa("ControlACELERADOR");
		Assert.Equal(new float[4], Par());
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void CadaModoDeControlLeeSusBotonesYElParVaALaTraccionDeCadaCoche () {
		// The finally puts car 0 back so later tests do not inherit the selection.
		try {
			// Botones_1, tracción delantera: acelera solo y frena con la franja inferior
			Salida("Botones_1", 1);
			Assert.Null(GameObject.Find("ControlACELERADOR"));
			Assert.Equal(new[] { 55f, 55, 0, 0 }, Par());
			// A press low on the screen brakes in this mode.
			Sesion.Pulsar(new Vector2(640, 100), 0.2f);
			Assert.Equal(new[] { -110f, -110, 0, 0 }, Par());
			Pulsa("ControlIZQUIERDA", 1);
			Assert.Equal(-30, Giro());
			// Sin acelerador a la vista, los disparos siguen dentro de la pantalla
			foreach (string disparo in new[] { "DisparoAlto", "DisparoBajo" })
				Assert.True(new Rect(0, 0, Screen.width, Screen.height).Contains(Sesion.Centro(disparo)));

			// Acelerómetro, tracción total: la inclinación gira, cada mitad de la pantalla acelera o frena
			Salida("Acelerometro", 2);
			Assert.Null(GameObject.Find("ControlIZQUIERDA"));
			Input.acceleration = new Vector3(-0.25f, 0, 0);
			Motor.Esperar(0.04f);
			// A tilt of −0.25 gives a quarter of the 30 lock: −7.5.
			Assert.Equal(-7.5f, Giro());
			// x 1000 is on the right half, which accelerates; x 200 is on the left, which brakes.
			Sesion.Pulsar(new Vector2(1000, 100), 0.2f);
			Assert.Equal(new[] { 60f, 60, 60, 60 }, Par());
			Sesion.Pulsar(new Vector2(200, 100), 0.2f);
			Assert.Equal(new[] { -120f, -120, -120, -120 }, Par());

			// Volante: a un cuarto de su mitad derecha gira la mitad del máximo
			Salida("Volante", 0);
			Assert.Null(GameObject.Find("ControlDERECHA"));
			Assert.Contains(GUI.dibujado, e => e.texto == "volante");
			Sesion.Pulsar(new Vector2(252.5f, 100), 0.2f);
			Assert.Equal(15, Giro());
			Pulsa("ControlACELERADOR");
			// The throttle button still works with the wheel, on car 0's rear wheels.
			Assert.Equal(new[] { 0f, 0, 50, 50 }, Par());
			Assert.Empty(Motor.errores);
		} finally {
			VariablesGlobales.coche_seleccionado = 0;
		}
	}

	[Fact]
	public void LaGasolinaBajaConLaVelocidadCadaCincoSegundosYLasBarrasMuestranGasolinaYSalud () {
		Escena("CIRCUITO_0");
		GameObject coche = Apartar();
		coche.GetComponent<DamageManagerPlayer>().ApplyDamage(40);
		Motor.Frame();
		// A 40 hit leaves 60 health, shown as a 0.6 bar.
		Assert.Equal(0.6f, Sesion.Buscar("BarraSaludPlayer").transform.localScale.y, 4);

		coche.rigidbody.velocity = new Vector3(0, 0, 50);
		Motor.Esperar(4.9f);
		// At 4.9 s the tank is still full; the drop to 0.99 comes before 5.1 s.
		Assert.Equal(1, Sesion.Buscar("BarraGasolinaPlayer").transform.localScale.y);
		Motor.Esperar(0.2f);
		Assert.Equal(0.99f, Sesion.Buscar("BarraGasolinaPlayer").transform.localScale.y, 4);
		// Parado no gasta
		coche.rigidbody.velocity = Vector3.zero;
		Motor.Esperar(5);
		Assert.Equal(0.99f, Sesion.Buscar("BarraGasolinaPlayer").transform.localScale.y, 4);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void FueraDelSueloElBotonDeVoltearDevuelveElCocheASuUltimaPosicionBuena () {
		Escena("CIRCUITO_0");
		Transform coche = Apartar().transform;
		Vector3 buena = coche.position;
		Motor.Esperar(5.1f);
		// En el suelo el botón no hace nada
		coche.position += new Vector3(0, 0, 10);
		Toca("boton_voltear_coche");
		Assert.Equal(buena + new Vector3(0, 0, 10), coche.position);

		// En el aire no se guarda la posición
		foreach (WheelCollider r in Ruedas())
			r.contacto_suelo = null;
		coche.position = buena + new Vector3(5, 2, 30);
		coche.rotation = Quaternion.Euler(0, 0, 180);
		Motor.Esperar(5.1f);
		Toca("boton_voltear_coche");
		// The car goes back to where it was before leaving the ground, upright and stopped.
		Assert.Equal(buena, coche.position);
		Assert.Equal(Quaternion.identity, coche.rotation);
		Assert.Equal(Vector3.zero, coche.rigidbody.velocity);
		Assert.Empty(Motor.errores);
	}

	// Dónde queda la cámara, ya asentada, respecto al coche
	static Vector3 Camara (string nombre) {
		// Three seconds let the camera settle; the result is in the car's own axes.
		Motor.Esperar(3);
		return Sesion.Buscar("Player").transform.InverseTransformPoint(Sesion.Buscar(nombre).transform.position);
	}

	[Fact]
	public void ElBotonDeCamaraRecorreLasTresVistasDeLaCamaraExterior () {
		Escena("CIRCUITO_0");
		Apartar();
		float[] alturas = { 1.1f, 1, 1.2f }, distancias = { 4.7f, 4.5f, 5.5f };
		for (int i = 0; i < 3; i++) {
			Toca("boton_cambio_camara");
			// El sonido calla un momento
			Assert.Equal(0, AudioListener.volume);
			Vector3 vista = Camara("CamaraExterior");
			// Each tap moves to the next view; the height is measured 1 above the stored value.
			Assert.Equal(1 + alturas[i], vista.y, 2);
			Assert.Equal(-distancias[i], vista.z, 2);
		}
		// After the third view the sound is back at full volume.
		Assert.Equal(1, AudioListener.volume);
		Assert.Empty(Motor.errores);
	}

	[Fact]
	public void LasCamarasSiguenAlCocheYLaExteriorSeAlejaConLaVelocidad () {
		Escena("CIRCUITO_0");
		Transform coche = Apartar().transform;
		coche.rotation = Quaternion.Euler(0, 90, 0);
		coche.rigidbody.velocity = coche.TransformDirection(Vector3.forward) * 50;
		Input.acceleration = new Vector3(1, 0, 0);

		Vector3 exterior = Camara("CamaraExterior");
		Assert.Equal(0, exterior.x, 2);
		Assert.Equal(2.5f, exterior.y, 2);
		// At 50 m/s the exterior camera sits 6 behind, farther than any view at rest.
		Assert.Equal(-6, exterior.z, 2);
		Assert.Equal(new Vector3(0, 1, 0.5f), Camara("CamaraCabina"));
		// Detrás del coche, que ha girado a la derecha
		Vector3 suave = coche.InverseTransformPoint(Sesion.Buscar("CamaraCarSmooth").transform.position);
		Assert.Equal(2, suave.y, 3);
		Assert.Equal(-6, suave.z, 2);
		// Con botones la cámara se inclina hasta 10 grados por la mitad de la aceleración lateral
		Assert.Equal(355, Sesion.Buscar("Main Camera").transform.localEulerAngles.z, 1);
		Assert.Empty(Motor.errores);
	}
}
