using UnityEngine;

// Barra del menú de la escena de introducir el nombre
public class BarraMenu : MonoBehaviour {
}
