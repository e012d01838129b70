using UnityEngine;
using static Construir;

// Las escenas del juego, por los nombres con los que el código las carga
public static class Escenas {

	// El servidor de puntuaciones al que apuntan el resultado de la carrera y la sala de campeones
	public static string url_puntuaciones = "http://127.0.0.1:9/";

	public static void Registrar () {
		Registrar("ESCENA_PRESENTACION", () => Logica<EscenaPresentacion>());
		Registrar("ESCENA_INTRODUCIR_NOMBRE_SESION", () => Logica<EscenaIntroducirNombre>());
		Registrar("MENU_PRINCIPAL", () => Inactivos(Logica<EscenaMenuInicio>().gui_loading));
		Registrar("MENU_OPTIONS_RACING", () => Logica<EscenaOpcionesCarrera>());
		Registrar("MENU_OPTIONS_CONTROL_SETTING", () => Logica<EscenaOpcionesControlSetting>());
		Registrar("MENU_REGLAJES_CAJA_CAMBIOS", () => Logica<EscenaReglajesCajaCambios>());
		Registrar("ESCENA_SELECCION_COCHE", SeleccionCoche);
		Registrar("ESCENA_SELECCION_VENTAJAS", () => Logica<EscenaSeleccionVentajas>("array_guitexture_ventajas_seleccionadas", 3, "array_texturas_ventajas", 9));
		Registrar("ESCENA_SELECCION_CIRCUITO", () => Logica<EscenaSeleccionCircuito>());
		Registrar("ESCENA_PRECARGA", () => Inactivos(Logica<EscenaPrecarga>().gui_loading));
		Registrar("ESCENA_RESULTADO_CARRERA", ResultadoCarrera);
		Registrar("ESCENA_LISTADO_CLASIFICACION", () => Logica<EscenaListadoClasificacion>());
		Registrar("ESCENA_SALA_DE_CAMPEONES", () => Logica<EscenaSalaCampeones>().url_highscores = url_puntuaciones);
		// Los anuncios no se reconstruyen: el intersticial sigue al menú principal
		Registrar("ESCENA_INTERMEDIA_INTERSTICIAL", () => Application.LoadLevel("MENU_PRINCIPAL"));
		for (int i = 0; i < 18; i++)
			Registrar("CIRCUITO_" + i, Carrera.Construir);
	}

	static void Registrar (string nombre, System.Action cargador) {
		Motor.RegistrarEscena(nombre, () => {
			NuevaEscena();
			cargador();
		});
	}

	static void SeleccionCoche () {
		EscenaSeleccionCoche escena = Logica<EscenaSeleccionCoche>("array_modelos_coches", 4, "array_barras_caracteristicas_coches", 4,
			"array_ventajas_seleccionadas", 3, "array_texturas_ventajas", 9);
		escena.color_nivel_bajo = Color.red;
		escena.color_nivel_medio = new Color(1, 1, 0);
		escena.color_nivel_alto = Color.green;
		// Las barras de niveles de cada coche: bajo, medio y alto
		foreach (GameObject barra in escena.array_barras_caracteristicas_coches) {
			for (int nivel = 0; nivel < 3; nivel++) {
				GUITexture marca = Boton(barra.name + "_nivel_" + nivel);
				ColorGUITexture color = marca.gameObject.AddComponent<ColorGUITexture>();
				color.color_nivel_bajo = nivel == 0;
				color.color_nivel_medio = nivel == 1;
				color.color_nivel_alto = nivel == 2;
				Hijos(barra, marca);
			}
		}
		for (int i = 1; i < 4; i++)
			escena.array_modelos_coches[i].SetActive(false);
	}

	static void ResultadoCarrera () {
		EscenaResultadoCarrera escena = Logica<EscenaResultadoCarrera>();
		escena.url_highscores = url_puntuaciones;
		escena.gameObject.AddComponent<PuntuacionesCarrera>();
		// El menú principal queda fuera de los botones del hud normal: el campeón también sale por él
		Hijos(escena.botones_hud_normal, escena.boton_ver_clasificacion, escena.boton_sala_de_campeones,
			escena.guitext_boton_ver_clasificacion, escena.guitext_boton_sala_de_campeones);
		Hijos(escena.hud_normal, escena.valor_guitext_posicion_grande);
		Hijos(escena.hud_perdedor_campeonato, escena.valor_guitext_posicion_grande_final_campeonato);
	}
}
