// Stand-in for the game's high-score server (HighScoreFinalRace.php), a game's server that is not rebuilt:
// an HTTP listener on 127.0.0.1 that answers the form posts of the results screen and the hall of
// champions. action=submit_highscore (name, score) stores a score; action=show_highscore answers the
// stored scores, best first, each as position, name and score, every field followed by "</next>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class ServidorPuntuaciones {

	readonly HttpListener oyente = new HttpListener();
	readonly List<KeyValuePair<string, int>> puntuaciones = new List<KeyValuePair<string, int>>();

	public string Url { get; private set; }

	// Escucha en un puerto libre de 127.0.0.1
	public ServidorPuntuaciones () {
		TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
		libre.Start();
		int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
		libre.Stop();
		Url = "http://127.0.0.1:" + puerto + "/";
		oyente.Prefixes.Add(Url);
		oyente.Start();
		Task.Run(Atender);
	}

	public void Detener () {
		oyente.Close();
	}

	async Task Atender () {
		while (oyente.IsListening) {
			HttpListenerContext contexto;
			try {
				contexto = await oyente.GetContextAsync();
			}
			catch (Exception) {
				return;
			}
			string cuerpo = new StreamReader(contexto.Request.InputStream).ReadToEnd();
			Dictionary<string, string> campos = cuerpo.Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(c => c.Split('=', 2)).ToDictionary(c => WebUtility.UrlDecode(c[0]), c => c.Length > 1 ? WebUtility.UrlDecode(c[1]) : "");
			string respuesta = Responder(campos);
			contexto.Response.StatusCode = respuesta == null ? 400 : 200;
			byte[] datos = Encoding.UTF8.GetBytes(respuesta ?? "accion desconocida");
			contexto.Response.OutputStream.Write(datos, 0, datos.Length);
			contexto.Response.Close();
		}
	}

	string Responder (Dictionary<string, string> campos) {
		string accion;
		campos.TryGetValue("action", out accion);
		lock (puntuaciones) {
			int puntos;
			if (accion == "submit_highscore" && campos.ContainsKey("name") && campos.ContainsKey("score") && int.TryParse(campos["score"], out puntos)) {
				puntuaciones.Add(new KeyValuePair<string, int>(campos["name"], puntos));
				return "OK";
			}
			if (accion == "show_highscore") {
				StringBuilder tabla = new StringBuilder();
				int posicion = 1;
				foreach (KeyValuePair<string, int> p in puntuaciones.OrderByDescending(p => p.Value))
					tabla.Append(posicion++ + "</next>" + p.Key + "</next>" + p.Value + "</next>");
				return tabla.ToString();
			}
		}
		return null;
	}
}
