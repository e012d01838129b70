/*
 * Runs the scene where the pilot name is entered. The saved name is loaded from PlayerPrefs and an
 * on-screen keyboard is opened. The typed text is mirrored into a large label every frame and kept
 * to ten characters. A touch that begins on the save button arms it. Once every finger is lifted,
 * the name is stored under "NombrePiloto" and the main menu loads after the button sound finishes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EscenaIntroducirNombre : MonoBehaviour
{
    private TouchScreenKeyboard texto_teclado;
    /// <summary>
    /// Set when a touch begins on the button and cleared when the save happens; it lets a save fire
    /// on release and not on press.
    /// </summary>
    private bool boton_guardar_configuracion_pulsado;
    public GUIText texto_boton_guardar_configuracion;
    public GUITexture boton_guardar_configuracion;
    private string texto_textfield;
    private BarraMenu script_barra_menu;
    public GUIText titulo;
    public GUISkin mi_skin;
    public GUIText nombre_piloto_grande;
    private AudioSource efecto_sonido_boton;
    private Vector2 input_position;
    /// <summary>
    /// Re-entry guard for CargarEscena, so repeated saves during the sound delay load the scene
    /// only once.
    /// </summary>
    private bool cargando_escena;

    public EscenaIntroducirNombre()
    {
        texto_textfield = string.Empty;
    }

    public virtual void Awake()
    {
        // "---" is shown when no name has been stored yet.
        nombre_piloto_grande.text = PlayerPrefs.GetString("NombrePiloto", "---");
        efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
        EstablecerParametrosOnGUI();
    }

    public virtual void Start()
    {
        AjustarGUI();
        // Opened in Start, after Awake, so Update always reads from an existing keyboard.
        texto_teclado = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false, false, true);
    }

    public virtual void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                input_position = Input.GetTouch(i).position;
                // Every touch in its Began phase is tested, so a second finger landing on the
                // button also arms it.
                if (boton_guardar_configuracion.HitTest(input_position))
                {
                    boton_guardar_configuracion_pulsado = true;
                }
            }
        }
        nombre_piloto_grande.text = texto_teclado.text;
        // Fires on the first frame with no touches after arming, which means it fires on release.
        if (Input.touchCount == 0 && boton_guardar_configuracion_pulsado)
        {
            boton_guardar_configuracion_pulsado = false;
            PlayerPrefs.SetString("NombrePiloto", texto_teclado.text);
            StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
        }
        // Limits the name to ten characters. An eleven-character entry is cut back to its first
        // ten.
        if (texto_teclado.text.Length > 10)
        {
texto_teclado.text = texto_teclado.text.Substring(0, 10);
        }
    }

    public virtual void AjustarGUI()
    {
        titulo.text = TextoJuego.nombre_del_piloto;
    }

    public virtual void OnGUI()
    {
    }

    public virtual void EstablecerParametrosOnGUI()
    {
        // The text-field font scales with screen width: on a 1280-pixel-wide screen it is
        // (int)(25.6) = 25.
        mi_skin.textField.fontSize = (int)(Screen.width * 0.02f);
    }

    public virtual IEnumerator CargarEscena(string escena)
    {
        if (!cargando_escena)
        {
            cargando_escena = true;
            efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1);
            // Waits for the whole click clip so the sound is not cut off by the scene change.
            yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
            Application.LoadLevel(escena);
        }
    }

    public virtual void Main()
    {
    }
}
