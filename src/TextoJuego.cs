/*
 * Holds every piece of on-screen game text in two languages and publishes the active one through
 * static fields. Each two-element array keeps the Spanish wording at index 0 and the English
 * wording at index 1. Static initializers first fill the plain string fields and the three
 * aggregated arrays from index 0, so until EstablecerIdioma runs everything reads in Spanish.
 * EstablecerIdioma then picks an index from the device's system language and copies the matching
 * entry of every array into those fields and aggregated arrays, for other code to read.
 */
using UnityEngine;

/// <summary>
/// All members are static, so callers reach the texts through the type name and need no instance of
/// this component.
/// </summary>
[System.Serializable]
public class TextoJuego : MonoBehaviour{
	
	

#region Indice Idioma
	/// <summary>
	/// Selects which column of every two-element array is live: 0 for Spanish, 1 for English.
	/// EstablecerIdioma overwrites this value from the system language, and only that method copies
	/// texts into the string fields, so assigning this field directly changes none of the texts
	/// already published.
	/// </summary>
	public static int indice_idioma = 0;
#endregion

#region Textos Juego_Array
	/// <summary>
	/// Every array in this region keeps Spanish first and English second. A new array here only
	/// follows the language if a matching string field and a copy line in EstablecerIdioma are
	/// added too. Both entries of this first pair are identical, so the main menu title is the same
	/// in either language.
	/// </summary>
	public static string[] array_titulo_menu_principal = {"Final Race", "Final Race"};
	
	public static string[] array_campeonato_final_race = {"Cto. Final Race", "Final Race championship"};
	public static string[] array_clasificacion_campeonato_final_race = {"Clasificacion", "Classification"};
	
	public static string[] array_nombre_del_piloto = {"Nombre del Piloto", "Pilot name"};
			
	public static string[] array_resumen_carrera = {"Resumen de carrera", "Race summary"};
	
	
	public static string[] array_ajustes_control = {"Ajustes de Control", "Control settings"};
	
	
	public static string[] array_opciones = {"Opciones", "Options"};
	
	public static string[] array_opciones_carrera = {"Opciones de Carrera", "Race options"};
	
	public static string[] array_logros_y_estadisticas = {"Logros", "Achievements"};
	
	public static string[] array_configuracion_parrilla = {"Configuracion Parrilla", "Grid configuration"};
	
	public static string[] array_reglajes_caja_cambios = {"Reglajes Caja Cambios", "GearBox Setting"};
	
	public static string[] array_ventajas = {"Ventajas", "Perks"};
	
	
	/// <summary>
	/// From here to array_boton_aplicar_ventaja the texts label buttons. Each one has a plain
	/// string field further down with the same name minus the array_ prefix, and that field carries
	/// the active wording.
	/// </summary>
	public static string[] array_boton_a_correr = {"A Correr", "To Run"};
	
	public static string[] array_boton_clasificacion_campeonato_final_race = {"Clasificacion Final Race", "Final Race classification"};
	
	public static string[] array_boton_menu_principal = {"Menu Principal", "Main Menu"};
	
	public static string[] array_boton_configuracion_parrilla = {"Editor pilotos mundial Rally", "Grid configuration"};
	
	public static string[] array_boton_reglajes_caja_cambios = {"Reglajes caja de cambios", "Gearbox setting"};
	
	public static string[] array_boton_salir = {"Salir", "Exit"};

	
	/// <summary>
	/// Together with the next array, this supplies the two answer labels of the championship
	/// restart question; this class holds only the wording, not what either answer does.
	/// </summary>
	public static string[] array_boton_no_reiniciar_campeonato_final_race = {"NO - Volver a menu principal", "NOT - Back to main menu"};
	
	public static string[] array_boton_si_reiniciar_campeonato_final_race = {"SI - Reiniciar campeonato Final Race", "YES - New Final Race championship"};
	
	public static string[] array_boton_continuar = {"Continuar", "Continue"};
	
	public static string[] array_boton_guardar_configuracion = {"Guardar configuracion", "Save setting"};
	
	public static string[] array_boton_aplicar_ventaja = {"Aplicar ventaja", "Apply perk"};
	
	/// <summary>
	/// Labels for the engine, armour and weapon stats. Only the label text is kept here; no stat
	/// values are stored in this class.
	/// </summary>
	public static string[] array_potencia = {"Potencia", "Power Engine"}; 
		
	public static string[] array_blindaje = {"Blindaje", "Shield"};
	
	public static string[] array_damage_armas = {"Daño armas", "Weapons damage"};
	
	public static string[] array_alcance_armas = {"Alcance armas", "Weapons range"};
	
	public static string[] array_cargadores_armas = {"Tamaño cargadores", "Size of chargers"};
	
	/// <summary>
	/// Names of three input methods: buttons, accelerometer and steering wheel.
	/// </summary>
	public static string[] array_botones = {"Botones", "Buttons"};
	
	public static string[] array_acelerometro = {"Acelerometro", "Accelerometer"};
	
	public static string[] array_volante = {"Volante", "Steering wheel"};
			
	public static string[] array_numero_vueltas = {"Nº de vueltas", "Number of laps"};
	
	public static string[] array_final_carrera = {"Final!!", "Finish!!"};
	
	public static string[] array_ultima_vuelta = {"Ultima vuelta", "Last lap"};
	
	public static string[] array_dificultad = {"Dificultad", "Difficulty"};
	
	public static string[] array_circuito = {"Circuito", "Circuit"};
	
	public static string[] array_cargando = {"Cargando...", "Loading..."};
	
	public static string[] array_presenta = {"Presenta", "Presents"};
	
	public static string[] array_tocar_pantalla = {"Pulsa para continuar", "Press to continue"};
	
	/// <summary>
	/// Unlike the entries that follow, this label has no trailing colon, so it reads as a plain
	/// heading.
	/// </summary>
	public static string[] array_experiencia = {"Experiencia", "EXP"};
	
	/// <summary>
	/// Texts from here to array_posicion end in a colon and a space, so a number concatenated
	/// straight after them is set off from the label. For example, with index 1, "EXP won: " + 150
	/// gives "EXP won: 150".
	/// </summary>
	public static string[] array_experiencia_conseguida = {"Experiencia ganada: ", "EXP won: "};
	
	public static string[] array_experiencia_total = {"Experiencia total: ", "Total EXP: "};
	
	/// <summary>
	/// Score labels for each kind of target destroyed, followed by position points and the race
	/// total. Only the labels live here.
	/// </summary>
	public static string[] array_puntuacion_zombies_eliminados = {"Puntuacion Zombies: ", "Zombies Points: "};
	
	public static string[] array_puntuacion_coches_eliminados  = {"Puntuacion Coches: ", "Car Points: "};
	
	public static string[] array_puntuacion_drones_eliminados  = {"Puntuacion Drones: ", "Drone Points: "};
	
	public static string[] array_puntuacion_helicopteros_eliminados  = {"Puntuacion Helicopteros: ", "Helicopter Points: "};
	
	public static string[] array_puntuacion_posicion = {"Puntuacion Posicion: ", "Position Points: "};
	
	public static string[] array_puntuacion_total_carrera = {"Puntuacion Total Carrera: ", "Total Points Race: "};
	
	public static string[] array_posicion = {"Posicion: ", "Position: "};
	
	public static string[] array_restaurar_configuracion = {"Restaurar", "Restore"};
	
	/// <summary>
	/// The Spanish entry holds a \n that splits the label over two lines, while the English one
	/// stays on a single line. The two languages can therefore take different heights wherever this
	/// text is drawn.
	/// </summary>
	public static string[] array_ayuda_direccion = {"Asistencia en la \ndireccion", "Steering Assist"};
	
	public static string[] array_marcha = {"Marcha", "Gear"};
	
	public static string[] array_tiempo = {"Tiempo", "Time"};
	#endregion
	


#region Textos descripcion Ventajas_Array
	
	/// <summary>
	/// Perk descriptions, one array per perk numbered 0 to 8. The number in each name is the slot
	/// the text takes in array_descripciones_ventajas. Each \n starts a new line, and a double \n
	/// leaves a blank line before the figures.
	/// </summary>
	public static string[] array_descripcion_ventaja_0 = {"Causan un mayor daño al impactar\nque los proyectiles normales\n\n+10 de daño en balas\n+20 de daño en misiles", "Cause more damage on impact\nthan normal projectiles\n\n+10 bullet damage\n+20 missile damage"};
	/// <summary>
	/// Figures quoted in these descriptions, such as +20 meters or +200 bullets, are display text
	/// only; nothing in this class applies them.
	/// </summary>
	public static string[] array_descripcion_ventaja_1 = {"Las armas activas tienen un alcance mayor\n\n+20 metros", "Active weapons have a longer range\n\n+20 meters"};
	public static string[] array_descripcion_ventaja_2 = {"Mayor numero de proyectiles por cargador\n\n+200 balas\n+10 misiles", "More projectiles per charger\n\n+200 bullets\n+10 missiles"};
	public static string[] array_descripcion_ventaja_3 = {"Somos inmunes a la sangre contaminada\nde los zombies al ser atropellados", "We are immune to the contaminated blood\nof the zombies we run over"};
	public static string[] array_descripcion_ventaja_4 = {"Las ondas expansivas de las explosiones\nno afectan a nuestro vehiculo", "The shock waves of explosions\ndo not affect our vehicle"};
	public static string[] array_descripcion_ventaja_5 = {"Un blindaje mejorado hace que los proyectiles\nenemigos causen menos daño", "Improved armor makes enemy projectiles\ncause less damage"};
	public static string[] array_descripcion_ventaja_6 = {"Un motor mejorado nos da un extra de potencia\n\n+200 CV", "An improved engine gives us extra power\n\n+200 HP"};
	public static string[] array_descripcion_ventaja_7 = {"Un desposto de combustible mas grande\nnos permitira realizar la carrera sin repostar", "A bigger fuel tank\nlets us run the race without refuelling"};
	public static string[] array_descripcion_ventaja_8 = {"Cambia nuestra ametralladora pesada por misiles.\nEstos causan un daño mucho mayor,\n pero poseen una cadencia de fuego menor", "Swaps our heavy machine gun for missiles.\nThey cause much more damage,\n but have a lower rate of fire"};
	#endregion	


#region Titulo Ventajas

	/// <summary>
	/// Perk titles, numbered to match the descriptions above. array_titulo_ventaja_i and
	/// array_descripcion_ventaja_i land at the same index i of array_titulos_ventajas and
	/// array_descripciones_ventajas. One perk number therefore fetches a title and a description
	/// that belong together.
	/// </summary>
	public static string[] array_titulo_ventaja_0 = {"Proyectiles mejorados", "Improved projectiles"};
	public static string[] array_titulo_ventaja_1 = {"Mayor alcance de armas", "Long range weapons"};
	public static string[] array_titulo_ventaja_2 = {"Cargadores ampliados", "Extended chargers"};
	public static string[] array_titulo_ventaja_3 = {"Inmune a la sangre zombie", "Immune to the zombie blood"};
	public static string[] array_titulo_ventaja_4 = {"Inmune a onda expansiva", "Immune to the shock wave"};
	public static string[] array_titulo_ventaja_5 = {"Blindaje mejorado", "Improved armor"};
	public static string[] array_titulo_ventaja_6 = {"Más potencia", "More power"};
	public static string[] array_titulo_ventaja_7 = {"Gasolina extra", "Extra fuel"};
	public static string[] array_titulo_ventaja_8 = {"Misiles", "Missiles"};

#endregion

#region Mensajes IA
	/// <summary>
	/// Twenty-nine messages, numbered 0 to 28, gathered into array_mensajes_ia. Each pair holds the
	/// same Spanish text in both slots, so these messages read the same whichever index
	/// EstablecerIdioma picks.
	/// </summary>
	public static string[] array_mensaje_ia_0  = {"Hoy no es tu dia", "Hoy no es tu dia"};
	public static string[] array_mensaje_ia_1  = {"Es un buen dia para morir", "Es un buen dia para morir"};
	public static string[] array_mensaje_ia_2  = {"Apartate de mi camino", "Apartate de mi camino"};
	public static string[] array_mensaje_ia_3  = {"Prueba mi calibre 50", "Prueba mi calibre 50"};
	public static string[] array_mensaje_ia_4  = {"Esa chapa no te va a durar mucho", "Esa chapa no te va a durar mucho"};
	public static string[] array_mensaje_ia_5  = {"Aparta esa chatarra de mi camino", "Aparta esa chatarra de mi camino"};
	public static string[] array_mensaje_ia_6  = {"Esto no es para novatos", "Esto no es para novatos"};
	public static string[] array_mensaje_ia_7  = {"Te has equivocado de carrera, xD", "Te has equivocado de carrera, xD"};
	public static string[] array_mensaje_ia_8  = {"Vuelve con tu mama", "Vuelve con tu mama"};
	public static string[] array_mensaje_ia_9  = {"Donde estan esos malditos zombies!", "Donde estan esos malditos zombies!"};
	public static string[] array_mensaje_ia_10 = {"Es hora de machacar zombies!", "Es hora de machacar zombies!"};
	public static string[] array_mensaje_ia_11 = {"Malditas maquinas!!!", "Malditas maquinas!!!"};
	public static string[] array_mensaje_ia_12 = {"Me han dado!", "Me han dado!"};
	public static string[] array_mensaje_ia_13 = {"Esto es un infierno!", "Esto es un infierno!"};
	public static string[] array_mensaje_ia_14 = {"Maldita sea!, de donde sale ese humo?", "Maldita sea!, de donde sale ese humo?"};
	public static string[] array_mensaje_ia_15 = {"No estoy de humor para esto", "No estoy de humor para esto"};
	public static string[] array_mensaje_ia_16 = {"Vaya panda de aficionados", "Vaya panda de aficionados"};
	public static string[] array_mensaje_ia_17 = {"Donde aprendiste a conducir? xD", "Donde aprendiste a conducir? xD"};
	public static string[] array_mensaje_ia_18 = {"Esto no puede ser bueno para la salud", "Esto no puede ser bueno para la salud"};
	public static string[] array_mensaje_ia_19 = {"Vuelve a pintar esa chatarra!", "Vuelve a pintar esa chatarra!"};
	public static string[] array_mensaje_ia_20 = {"Hoy la suerte no esta de tu lado!", "Hoy la suerte no esta de tu lado!"};
	public static string[] array_mensaje_ia_21 = {"Reza lo que sepas", "Reza lo que sepas"};
	public static string[] array_mensaje_ia_22 = {"Un objetivo, una bala", "Un objetivo, una bala"};
	/// <summary>
	/// The \n in these messages breaks them over two lines when displayed.
	/// </summary>
	public static string[] array_mensaje_ia_23 = {"Tu V12 tendra que arder como el infierno\n,si pretendes ganar esta carrera", "Tu V12 tendra que arder como el infierno\n,si pretendes ganar esta carrera"};
	public static string[] array_mensaje_ia_24 = {"Si te paras a pensar un estrategia\nperderas", "Si te paras a pensar un estrategia\nperderas"};
	public static string[] array_mensaje_ia_25 = {"He respirado demasiado nitrometano", "He respirado demasiado nitrometano"};
	public static string[] array_mensaje_ia_26 = {"Este suelo va a derretir mis neumaticos", "Este suelo va a derretir mis neumaticos"};
	public static string[] array_mensaje_ia_27 = {"Hoy no voy a morder el polvo.\nNo diria lo mismo de ti!", "Hoy no voy a morder el polvo.\nNo diria lo mismo de ti!"};
	public static string[] array_mensaje_ia_28 = {"Aqui no basta con puntuar,\nSi no ganas...has perdido", "Aqui no basta con puntuar,\nSi no ganas...has perdido"};
 #endregion
	
#region Textos Juego
	/// <summary>
	/// Active-language copies, initialised from index 0. C# runs static field initializers in
	/// textual order, so these lines must stay below the arrays they read. If they were moved above
	/// them, each array would still be null at that point and type initialization would fail.
	/// </summary>
	public static string titulo_menu_principal = array_titulo_menu_principal[0];
	/// <summary>
	/// Strings are immutable, so each field holds the chosen text itself. Code that has already
	/// copied a field into its own variable keeps the old wording after a later EstablecerIdioma
	/// call; only fresh reads of the field see the new language.
	/// </summary>
	public static string campeonato_final_race = array_campeonato_final_race[0];
	public static string clasificacion_campeonato_final_race = array_clasificacion_campeonato_final_race[0];
	public static string nombre_del_piloto = array_nombre_del_piloto[0];
	public static string resumen_carrera = array_resumen_carrera[0];
	public static string ajustes_control = array_ajustes_control[0];
	public static string opciones = array_opciones[0];
	public static string opciones_carrera = array_opciones_carrera[0];
	public static string logros_y_estadisticas = array_logros_y_estadisticas[0];
	public static string configuracion_parrilla = array_configuracion_parrilla[0];
	public static string reglajes_caja_cambios = array_reglajes_caja_cambios[0];
	public static string ventajas = array_ventajas[0];
	public static string boton_menu_principal = array_boton_menu_principal[0];
	public static string boton_a_correr = array_boton_a_correr[0];
	public static string boton_clasificacion_campeonato_final_race = array_boton_clasificacion_campeonato_final_race[0];
	public static string boton_configuracion_parrilla = array_boton_configuracion_parrilla[0];
	public static string boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[0];
	public static string boton_salir = array_boton_salir[0];
	public static string boton_no_reiniciar_campeonato_final_race = array_boton_no_reiniciar_campeonato_final_race[0];
	public static string boton_si_reiniciar_campeonato_final_race = array_boton_si_reiniciar_campeonato_final_race[0];
	public static string boton_continuar = array_boton_continuar[0];
	public static string boton_guardar_configuracion = array_boton_guardar_configuracion[0];
	public static string boton_aplicar_ventaja = array_boton_aplicar_ventaja[0];
	public static string potencia = array_potencia[0];
	public static string blindaje = array_blindaje[0];
	public static string damage_armas = array_damage_armas[0];
	public static string alcance_armas = array_alcance_armas[0];
	public static string cargadores_armas = array_cargadores_armas[0];
	public static string botones = array_botones[0];
	public static string acelerometro = array_acelerometro[0];
	public static string volante = array_volante[0];
	public static string numero_vueltas = array_numero_vueltas[0];
	public static string final_carrera = array_final_carrera[0];
	public static string ultima_vuelta = array_ultima_vuelta[0];
	public static string dificultad = array_dificultad[0];
	public static string circuito = array_circuito[0];
	public static string cargando = array_cargando[0];
	public static string presenta = array_presenta[0];
	public static string tocar_pantalla = array_tocar_pantalla[0];
	public static string experiencia = array_experiencia[0];
	/// <summary>
	/// Like their source arrays, these two and the score fields below keep the trailing colon and
	/// space, ready for a value to be appended.
	/// </summary>
	public static string experiencia_conseguida = array_experiencia_conseguida[0];
	public static string experiencia_total = array_experiencia_total[0];
	public static string puntuacion_zombies_eliminados = array_puntuacion_zombies_eliminados[0];
	public static string puntuacion_coches_eliminados  = array_puntuacion_coches_eliminados[0];
	public static string puntuacion_drones_eliminados  = array_puntuacion_drones_eliminados[0];
	public static string puntuacion_helicopteros_eliminados = array_puntuacion_helicopteros_eliminados[0];
	public static string puntuacion_posicion = array_puntuacion_posicion[0];
	public static string puntuacion_total_carrera = array_puntuacion_total_carrera[0];
	public static string posicion = array_posicion[0];
	public static string restaurar_configuracion = array_restaurar_configuracion[0];
	public static string ayuda_direccion = array_ayuda_direccion[0];
	public static string marcha = array_marcha[0];
	public static string tiempo = array_tiempo[0];
	
#endregion


#region Textos descripcion Ventajas
	/// <summary>
	/// These three arrays are created once here. EstablecerIdioma only overwrites their elements
	/// and never replaces the arrays, so a reference taken before the language is set still sees
	/// the new texts afterwards.
	/// </summary>
	public static string[] array_descripciones_ventajas = {array_descripcion_ventaja_0[0], array_descripcion_ventaja_1[0], array_descripcion_ventaja_2[0], array_descripcion_ventaja_3[0], array_descripcion_ventaja_4[0], array_descripcion_ventaja_5[0], array_descripcion_ventaja_6[0], array_descripcion_ventaja_7[0], array_descripcion_ventaja_8[0]};
	/// <summary>
	/// These initializers fix the length at nine titles and nine descriptions. EstablecerIdioma
	/// writes indices 0 to 8, so adding a copy line for index 9 without a matching entry here would
	/// throw IndexOutOfRangeException.
	/// </summary>
	public static string[] array_titulos_ventajas      = {array_titulo_ventaja_0[0], array_titulo_ventaja_1[0], array_titulo_ventaja_2[0], array_titulo_ventaja_3[0], array_titulo_ventaja_4[0], array_titulo_ventaja_5[0], array_titulo_ventaja_6[0], array_titulo_ventaja_7[0], array_titulo_ventaja_8[0]};
	/// <summary>
	/// Holds 29 entries, indexed 0 to 28 by the copy lines at the end of EstablecerIdioma.
	/// </summary>
	public static string[] array_mensajes_ia    = {array_mensaje_ia_0[0], array_mensaje_ia_1[0], array_mensaje_ia_2[0], array_mensaje_ia_3[0], array_mensaje_ia_4[0], array_mensaje_ia_5[0], array_mensaje_ia_6[0], array_mensaje_ia_7[0], array_mensaje_ia_8[0], array_mensaje_ia_9[0], array_mensaje_ia_10[0], array_mensaje_ia_11[0], array_mensaje_ia_12[0], array_mensaje_ia_13[0], array_mensaje_ia_14[0], array_mensaje_ia_15[0], array_mensaje_ia_16[0], array_mensaje_ia_17[0], array_mensaje_ia_18[0], array_mensaje_ia_19[0], array_mensaje_ia_20[0], array_mensaje_ia_21[0], array_mensaje_ia_22[0], array_mensaje_ia_23[0], array_mensaje_ia_24[0], array_mensaje_ia_25[0], array_mensaje_ia_26[0], array_mensaje_ia_27[0], array_mensaje_ia_28[0]};

#endregion
	
	
	/// <summary>
	/// Resolves the language from the device and republishes every text. It first picks
	/// indice_idioma, then reassigns each string field, then rewrites the three aggregated arrays
	/// in place. It can be called again at any time and gives the same result for the same system
	/// language. Anything read before the first call gets the Spanish defaults from the
	/// initializers.
	/// </summary>
	public static void EstablecerIdioma()
	{
		// Only Spanish maps to index 0; every other system language falls back to index 1, the
		// English column. For example, a device set to French gets index 1 and English texts. The
		// index is only ever 0 or 1, so every lookup below stays within the two-element arrays. A
		// third language would need a third entry in every array as well as a new branch here.
		if(Application.systemLanguage == SystemLanguage.Spanish)indice_idioma = 0;
		else indice_idioma = 1;
		
		// The index is settled before this point because every assignment from here on reads it.
		titulo_menu_principal = array_titulo_menu_principal[indice_idioma];
		campeonato_final_race = array_campeonato_final_race[indice_idioma];
		clasificacion_campeonato_final_race = array_clasificacion_campeonato_final_race[indice_idioma];
		nombre_del_piloto = array_nombre_del_piloto[indice_idioma];
		resumen_carrera = array_resumen_carrera[indice_idioma];
		ajustes_control = array_ajustes_control[indice_idioma];
		opciones = array_opciones[indice_idioma];
		opciones_carrera = array_opciones_carrera[indice_idioma];
		logros_y_estadisticas = array_logros_y_estadisticas[indice_idioma];
		configuracion_parrilla = array_configuracion_parrilla[indice_idioma];
		reglajes_caja_cambios = array_reglajes_caja_cambios[indice_idioma];
		ventajas = array_ventajas[indice_idioma];
		boton_menu_principal = array_boton_menu_principal[indice_idioma];
		boton_a_correr = array_boton_a_correr[indice_idioma];
		boton_clasificacion_campeonato_final_race = array_boton_clasificacion_campeonato_final_race[indice_idioma];
		boton_configuracion_parrilla = array_boton_configuracion_parrilla[indice_idioma];
		boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[indice_idioma];
		boton_salir = array_boton_salir[indice_idioma];
		boton_no_reiniciar_campeonato_final_race = array_boton_no_reiniciar_campeonato_final_race[indice_idioma];
		boton_si_reiniciar_campeonato_final_race = array_boton_si_reiniciar_campeonato_final_race[indice_idioma];
		boton_continuar = array_boton_continuar[indice_idioma];
		boton_guardar_configuracion = array_boton_guardar_configuracion[indice_idioma];
		boton_aplicar_ventaja = array_boton_aplicar_ventaja[indice_idioma];
		potencia = array_potencia[indice_idioma];
		blindaje = array_blindaje[indice_idioma];
		damage_armas = array_damage_armas[indice_idioma];
		alcance_armas = array_alcance_armas[indice_idioma];
		cargadores_armas = array_cargadores_armas[indice_idioma];
		botones = array_botones[indice_idioma];
		acelerometro = array_acelerometro[indice_idioma];
		volante = array_volante[indice_idioma];
		numero_vueltas = array_numero_vueltas[indice_idioma];
		final_carrera = array_final_carrera[indice_idioma];
		ultima_vuelta = array_ultima_vuelta[indice_idioma];
		dificultad = array_dificultad[indice_idioma];
		circuito = array_circuito[indice_idioma];
		cargando = array_cargando[indice_idioma];
		presenta = array_presenta[indice_idioma];
		tocar_pantalla = array_tocar_pantalla[indice_idioma];
		experiencia = array_experiencia[indice_idioma];
		experiencia_conseguida = array_experiencia_conseguida[indice_idioma];
		experiencia_total = array_experiencia_total[indice_idioma];
		// The order of these assignments does not matter: each one reads only its own array and
		// the index, and none reads another field.
		puntuacion_posicion = array_puntuacion_posicion[indice_idioma];
		puntuacion_zombies_eliminados  = array_puntuacion_zombies_eliminados[indice_idioma];
		puntuacion_coches_eliminados = array_puntuacion_coches_eliminados[indice_idioma];
		puntuacion_drones_eliminados = array_puntuacion_drones_eliminados[indice_idioma];
		puntuacion_helicopteros_eliminados = array_puntuacion_helicopteros_eliminados[indice_idioma];
		puntuacion_total_carrera = array_puntuacion_total_carrera[indice_idioma];
		posicion = array_posicion[indice_idioma];
		restaurar_configuracion = array_restaurar_configuracion[indice_idioma];
		ayuda_direccion = array_ayuda_direccion[indice_idioma];
		marcha = array_marcha[indice_idioma];
		tiempo = array_tiempo[indice_idioma];
		
		// Writing elements rather than assigning new arrays keeps the same array objects that the
		// initializers created, so existing references stay valid.
		array_descripciones_ventajas[0] = array_descripcion_ventaja_0[indice_idioma];
		array_descripciones_ventajas[1] = array_descripcion_ventaja_1[indice_idioma];
		array_descripciones_ventajas[2] = array_descripcion_ventaja_2[indice_idioma];
		array_descripciones_ventajas[3] = array_descripcion_ventaja_3[indice_idioma];
		array_descripciones_ventajas[4] = array_descripcion_ventaja_4[indice_idioma];
		array_descripciones_ventajas[5] = array_descripcion_ventaja_5[indice_idioma];
		array_descripciones_ventajas[6] = array_descripcion_ventaja_6[indice_idioma];
		array_descripciones_ventajas[7] = array_descripcion_ventaja_7[indice_idioma];
		array_descripciones_ventajas[8] = array_descripcion_ventaja_8[indice_idioma];
		
		// Same index order as the descriptions above, so title i and description i still describe
		// the same perk after the switch.
		array_titulos_ventajas[0] = array_titulo_ventaja_0[indice_idioma];
		array_titulos_ventajas[1] = array_titulo_ventaja_1[indice_idioma];
		array_titulos_ventajas[2] = array_titulo_ventaja_2[indice_idioma];
		array_titulos_ventajas[3] = array_titulo_ventaja_3[indice_idioma];
		array_titulos_ventajas[4] = array_titulo_ventaja_4[indice_idioma];
		array_titulos_ventajas[5] = array_titulo_ventaja_5[indice_idioma];
		array_titulos_ventajas[6] = array_titulo_ventaja_6[indice_idioma];
		array_titulos_ventajas[7] = array_titulo_ventaja_7[indice_idioma];
		array_titulos_ventajas[8] = array_titulo_ventaja_8[indice_idioma];
		
		// All 29 message slots are rewritten. Because both entries of each source pair match, the
		// texts come out unchanged, and the array simply follows the same indexing as the others.
		array_mensajes_ia[0] = array_mensaje_ia_0[indice_idioma];
		array_mensajes_ia[1] = array_mensaje_ia_1[indice_idioma];
		array_mensajes_ia[2] = array_mensaje_ia_2[indice_idioma];
		array_mensajes_ia[3] = array_mensaje_ia_3[indice_idioma];
		array_mensajes_ia[4] = array_mensaje_ia_4[indice_idioma];
		array_mensajes_ia[5] = array_mensaje_ia_5[indice_idioma];
		array_mensajes_ia[6] = array_mensaje_ia_6[indice_idioma];
		array_mensajes_ia[7] = array_mensaje_ia_7[indice_idioma];
		array_mensajes_ia[8] = array_mensaje_ia_8[indice_idioma];
		array_mensajes_ia[9] = array_mensaje_ia_9[indice_idioma];
		array_mensajes_ia[10] = array_mensaje_ia_10[indice_idioma];
		array_mensajes_ia[11] = array_mensaje_ia_11[indice_idioma];
		array_mensajes_ia[12] = array_mensaje_ia_12[indice_idioma];
		array_mensajes_ia[13] = array_mensaje_ia_13[indice_idioma];
		array_mensajes_ia[14] = array_mensaje_ia_14[indice_idioma];
		array_mensajes_ia[15] = array_mensaje_ia_15[indice_idioma];
		array_mensajes_ia[16] = array_mensaje_ia_16[indice_idioma];
		array_mensajes_ia[17] = array_mensaje_ia_17[indice_idioma];
		array_mensajes_ia[18] = array_mensaje_ia_18[indice_idioma];
		array_mensajes_ia[19] = array_mensaje_ia_19[indice_idioma];
		array_mensajes_ia[20] = array_mensaje_ia_20[indice_idioma];
		array_mensajes_ia[21] = array_mensaje_ia_21[indice_idioma];
		array_mensajes_ia[22] = array_mensaje_ia_22[indice_idioma];
		array_mensajes_ia[23] = array_mensaje_ia_23[indice_idioma];
		array_mensajes_ia[24] = array_mensaje_ia_24[indice_idioma];
		array_mensajes_ia[25] = array_mensaje_ia_25[indice_idioma];
		array_mensajes_ia[26] = array_mensaje_ia_26[indice_idioma];
		array_mensajes_ia[27] = array_mensaje_ia_27[indice_idioma];
		// Index 28 is the last of the 29 entries in array_mensajes_ia. A message added to the
		// region above also needs its own initializer entry in array_mensajes_ia and a matching
		// line here.
		array_mensajes_ia[28] = array_mensaje_ia_28[indice_idioma];
	}
}
