using System;

// La parte del anfitrión (Unity): arranca el servidor de puntuaciones y el juego en la presentación,
// y lee órdenes de la entrada estándar
public static class Programa {

	public static void Main () {
		Sesion sesion = new Sesion(Console.Out);
		Escenas.url_puntuaciones = new ServidorPuntuaciones().Url;
		Sesion.Iniciar();
		sesion.MostrarPantalla();
		string linea;
		while ((linea = Console.ReadLine()) != null) {
			try {
				if (!sesion.Ejecutar(linea))
					break;
			}
			catch (Exception e) {
				Console.WriteLine("  " + e.Message);
			}
		}
	}
}
