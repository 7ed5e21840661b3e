/*
 * Logs a player in from a UI panel, online against a remote login endpoint or, if that fails,
 * offline against credentials saved in PlayerPrefs. RolUsuario picks the role, fills the inputs
 * from the saved keys for that role and may start BtnLogin at once. Update keeps the static
 * usuario and contraseña in step with the input fields, and BtnLogin checks them before starting
 * the Login coroutine. Login checks connectivity, posts the form, parses the JSON reply into
 * DataLogin and DataUser, and stores the id, token and terms in statics. On success it hides the
 * panels and hands off to DataManager; failures show localized toasts.
 */
using Facebook.Unity;
using OBTARIX;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// JsonUtility fills these public fields by matching names in the reply; the Serializable attribute
/// on both classes lets the nested DataUser be filled as well.
/// </summary>
[System.Serializable]
public class DataLogin {
    public bool status;
    public string message;
    public int code;
    public DataUser data;

    public DataLogin(bool _status, string _message, int _code, DataUser _data) {
        status = _status;
        message = _message;
        code = _code;
        data = _data;
    }
}

/// <summary>
/// Its id and token are copied into LoginUnity's statics after every parsed reply, and terms is
/// copied only for the "miembro" role.
/// </summary>
[System.Serializable]
public class DataUser {
    public int id;
    public string token;
    public bool terms;

    public DataUser(int _id, string _token, bool _terms) {
        id = _id;
        token = _token;
        terms = _terms;
    }
}

public class LoginUnity : MonoBehaviour {

    // Aqui se recibira la info dle panel
    public static string usuario;
    /// <summary>
    /// With usuario, this is what BtnLogin checks and Login sends; once a role is set, Update
    /// refreshes both from the input fields.
    /// </summary>
    public static string contraseña;
    public static string puntos;
    public InputField m_UserInput;
    public InputField m_PassInput;
    public static bool InicioAutomatico = false;
    /// <summary>
    /// Set by the connectivity probe in Login; false sends the attempt to LoginSinConexion.
    /// </summary>
    bool conectado = false;
    /// <summary>
    /// True when the entered user equals the one saved for the current role; BtnLogin sets it
    /// before each attempt.
    /// </summary>
    public static bool usuarioCorrecto = false;
    public GameObject panel_Login;
    public GameObject panel_conexion;

    /// <summary>
    /// Lowercased role; while empty, Update copies nothing and exit quits at once.
    /// </summary>
    public static string rolUsuario = string.Empty;
    public static string token = string.Empty;
    public static int idUsuario = 0;
    public static int ValidadorDelPanelDeNuevaV = 0;
    /// <summary>
    /// Holds the user name after a successful online or offline login.
    /// </summary>
    public static string  sesion = string.Empty;  
    public GameObject tiempo;
  
    public GameObject panelcerrar;
    public GameObject inactivity;
    public static bool terms_accepted;
    /// <summary>
    /// Sent as the "juego" form field.
    /// </summary>
    public static int idJuego = 17;
    /// <summary>
    /// RolUsuario logs in automatically only while this is above 1, which holds for its starting
    /// value of 3.
    /// </summary>
    public static int intentosToken = 3;
    public float checkTimer = 5f;

    public Text txt_version;
    private void Awake()
    {
    }
    public void onemerlim()
    {
        Application.OpenURL("https://solrenia.example/");
    }
    /// <summary>
    /// Resets the login flags each time the component starts and shows the app version after a
    /// prefix localized by HSClass.cambiarIdioma.
    /// </summary>
    void Start()
    {
        InicioAutomatico = false;
        usuarioCorrecto = false;
        if (txt_version != null) {
            txt_version.text = HSClass.cambiarIdioma(string.Empty, "versión ", string.Empty, "version ") + Application.version;
        }
    }

    /// <summary>
    /// Clears the password first so a value from the other role is not carried over. The role is
    /// stored lowercased, but the prefill checks compare the argument as given. Members read the
    /// "usuario" and "contraseña" keys, and guests read "invitado" and "contraseñaInv".
    /// </summary>
    public void RolUsuario(string rol)
    {
        LoginUnity.rolUsuario = rol.ToLower();
        m_PassInput.text = string.Empty;
        if (rol.Equals("miembro")) {
            if (!PlayerPrefs.GetString("usuario").Equals(string.Empty)) {
                m_UserInput.text = PlayerPrefs.GetString("usuario");
            }
            if (!PlayerPrefs.GetString("contraseña").Equals(string.Empty)) {
                m_PassInput.text = PlayerPrefs.GetString("contraseña");
            }
        }
        if (rol.Equals("cliente")) {
            if (!PlayerPrefs.GetString("invitado").Equals(string.Empty)) {
                m_UserInput.text = PlayerPrefs.GetString("invitado");
            }
            if (!PlayerPrefs.GetString("contraseñaInv").Equals(string.Empty)) {
                m_PassInput.text = PlayerPrefs.GetString("contraseñaInv");
            }
        }

        // The statics are filled here because BtnLogin reads them, not the input fields.
        if (intentosToken > 1 && !string.IsNullOrEmpty(m_UserInput.text) && !string.IsNullOrEmpty(m_PassInput.text)) {
            usuario = m_UserInput.text;
            contraseña = m_PassInput.text;
            BtnLogin();
        }
    }

    /// <summary>
    /// For guests the fields are copied only when both guest keys are saved.
    /// </summary>
    void Update()
    {
        if (!string.IsNullOrEmpty(rolUsuario)) {
            if (rolUsuario.Equals("miembro")) {
                LlenarCampos();
            } else if (rolUsuario.Equals("cliente")) {
                if (!string.IsNullOrEmpty(PlayerPrefs.GetString("invitado")) && !string.IsNullOrEmpty(PlayerPrefs.GetString("contraseñaInv"))) {
                    LlenarCampos();
                }
            }
        }
    }

    private void LlenarCampos()
    {
        if (m_UserInput != null) {
            usuario = m_UserInput.text;
        }
        if (m_PassInput != null) {
            contraseña = m_PassInput.text;
        }
    }

    /// <summary>
    /// The closing panel is shown first. With no role the app quits. A member with a Cronometro in
    /// the scene gets SendTime(true) instead of a direct quit. While Cronometro.exit_action is set,
    /// the panel is hidden again and a toast says time is still being sent.
    /// </summary>
    public void exit()
    {
        panelcerrar.SetActive(true);
        if (string.IsNullOrEmpty(rolUsuario)) {
            Application.Quit();
        } else if (!Cronometro.exit_action) {
            if (rolUsuario.Equals("miembro")) {
                Cronometro cronometro = GameObject.FindObjectOfType<Cronometro>();
                if (cronometro != null) {
                    cronometro.SendTime(true);
                } else {
                    Application.Quit();
                }
            } else {
                Application.Quit();
            }
        } else {
            panelcerrar.SetActive(false);
            IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Enviando tiempo, no es posible cerrar el juego en estos momentos.",
                "Enviando tempo, não é possível fechar o jogo neste momento.",
                "Sending time, it is not possible to close the game right now."));
        }

    }

    /// <summary>
    /// The stored user key depends on the role. When both values are present, the login coroutine
    /// starts whether or not they match the saved user. When both are empty, all three toasts are
    /// requested: user, password, then both.
    /// </summary>
    public void BtnLogin()
    {
        string keyUsuario = rolUsuario.Equals("miembro") ? "usuario" : "invitado";
        if (usuario != string.Empty && contraseña != string.Empty) {
            if (PlayerPrefs.GetString(keyUsuario).Equals(usuario)) {
                usuarioCorrecto = true;
            } else {
                usuarioCorrecto = false;
            }
            StartCoroutine(Login());
        } else {
            if (usuario == string.Empty)
            {
                IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Nombre de usuario está vacío.",
                    "Nome de usuário está vazio.",
                    "Missing user."));
            }
            if (contraseña == string.Empty)
            {
                IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Contraseña está vacía.",
                    "A senha está vazia.",
                    "Missing password."));
            }
            if (contraseña == string.Empty && usuario.Equals(string.Empty))
            {
                IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Campos vacios.",
                    "Campo vazio.",
                    "Empty field."));
            }
        }
    }

    /// <summary>
    /// Accepts the login only if both entered values are non-empty, both saved keys for the role
    /// are non-empty, and both match exactly. Success sets sesion, loads local data and hides the
    /// login panel. Toast #01 means a mismatch, #02 means nothing is saved and #03 means empty
    /// input.
    /// </summary>
    void LoginSinConexion() {
        string userKey = rolUsuario.Equals("miembro") ? "usuario" : "invitado";
        string passwordKey = rolUsuario.Equals("miembro") ? "contraseña" : "contraseñaInv";
        print("Login sin conexion...");

        if (!string.IsNullOrEmpty(usuario) && !string.IsNullOrEmpty(contraseña)) {
            print("Login Correcto, Usuario:  " + usuario);
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString(userKey)) && !string.IsNullOrEmpty(PlayerPrefs.GetString(passwordKey))) {
                if (usuario.Equals(PlayerPrefs.GetString(userKey)) && contraseña.Equals(PlayerPrefs.GetString(passwordKey))) {
                    sesion = usuario;                   
                    DataManager.instance.CargarDatosSinConexion();
                    if (panel_Login != null) {
                        panel_Login.SetActive(false);
                    }
                } else {
                    Debug.LogError("Login sin conexion imposible 1");
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Imposible conectarse al servidor #01",
                        "Imposible conectarse al servidor #01",
                        "Unable to connect to the server #01"));
                }
            } else {
                Debug.LogError("Login sin conexion imposible 2");
                IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Imposible conectarse al servidor #02",
                    "Imposible conectarse al servidor #02",
                    "Unable to connect to the server #02"));
            }
        } else {
            Debug.LogError("Login sin conexion imposible 3");
            IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Imposible conectarse al servidor #03",
                "Imposible conectarse al servidor #03",
                "Unable to connect to the server #03"));
        }
    }

    /// <summary>
    /// The request from the previous step must finish before the next one starts. On a probe
    /// failure, a request error or a reply of fewer than three bytes, it falls back to
    /// LoginSinConexion.
    /// </summary>
    IEnumerator Login() {
        // Any error fetching this public page counts as being offline.
        WWW google = new WWW("http://www.google.com/");
        yield return google;
        conectado = string.IsNullOrEmpty(google.error);

        if (!conectado) {
            LoginSinConexion();
            yield break;
        }
        WWWForm logForm = new WWWForm();
        logForm.AddField("usuario", usuario);
        logForm.AddField("password", contraseña);
        logForm.AddField("role", rolUsuario);
        logForm.AddField("juego", idJuego);
        // The form's own headers are kept, with User-Agent replaced by CloudMethods.userGame and
        // passGame joined by a colon.
        Dictionary<string, string> headers = logForm.headers;
        byte[] rawData = logForm.data;
        headers["User-Agent"] = string.Empty + CloudMethods.userGame + ":" + CloudMethods.passGame;
        WWW www = new WWW(URls.urlLogin, rawData, headers);
        yield return www;
        // The length check also keeps the decode below from reading past the end of the reply.
        if (!string.IsNullOrEmpty(www.error) || www.bytes.Length < 3) {
            LoginSinConexion();
            yield break;
        }
        // Decodes everything after the first three bytes of the reply as UTF-8.
        string jsonString = System.Text.Encoding.UTF8.GetString(www.bytes, 3, www.bytes.Length - 3);

        DataLogin data = JsonUtility.FromJson<DataLogin>(jsonString);
             print("login: " + data.data.terms);
        DataUser user_data = data.data;
        // Id and token are stored even when status is false.
        idUsuario = user_data.id;
        token = user_data.token;

        if (rolUsuario.Equals("miembro")) {
            terms_accepted = user_data.terms;
        }

        if (data.status) {
           
            IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Cargando...", "Carregamento...", "Loading..."));
            string keyUsuario = rolUsuario.Equals("miembro") ? "usuario" : "invitado";
            string keyPassword = rolUsuario.Equals("miembro") ? "contraseña" : "contraseñaInv";
            // Credentials are saved only when neither key exists for this role. For example, if
            // "ana" is already saved and "ben" logs in successfully, the stored values stay as
            // "ana".
            if (string.IsNullOrEmpty(PlayerPrefs.GetString(keyUsuario)) && string.IsNullOrEmpty(PlayerPrefs.GetString(keyPassword))) {
                PlayerPrefs.SetString(keyUsuario, usuario);
                PlayerPrefs.SetString(keyPassword, contraseña);
            }
            if (panel_Login != null) {
                panel_Login.SetActive(false);
                
            }
            panel_conexion.SetActive(false);
            if (rolUsuario.Equals("miembro")) {
                tiempo.SetActive(true);
                inactivity.SetActive(true);
            }
            // After this line, "rol" is empty only if rolUsuario itself was empty, which is the
            // only case where the fallback below applies.
            PlayerPrefs.SetString("rol", rolUsuario);

            // Cleared before DBCARGADATOS starts loading the user's data.
            DataManager.suiche_contador = false;
            sesion = usuario;
            
            DataManager.instance.DBCARGADATOS();

            if (string.IsNullOrEmpty(PlayerPrefs.GetString("rol"))) {
                PlayerPrefs.SetString("rol", CloudMethods.ROLUSUARIO);
            }

        } else {
            // Each listed code maps to its own localized toast; any other code shows nothing.
            switch (data.code) {
                case 4998:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Acceso inválido.", "Acesso inválido.", "Invalid access."));
                    break;
                case 4999:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Hash no coincide.", "Hash não corresponde.", "Hash does not match."));
                    break;
                case 5003:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Su usuario no existe.", "Seu usuário não existe.", "Its user does not exist."));
                    break;
                case 5004:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Imposible conectarse al servidor. #5004", "Não é possível se conectar ao servidor. #5004", "Unable to connect to server. #5004"));
                    break;
                case 5005:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Imposible conectarse al servidor. #5005", "Não é possível se conectar ao servidor. #5005", "Unable to connect to server. #5005"));
                    break;
                case 5006:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Imposible conectarse al servidor. #5006", "Não é possível se conectar ao servidor. #5006", "Unable to connect to server. #5006"));
                    break;
                case 5007:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Usuario o Contraseña erroneos.", "Usuário ou errónea senha.", "Wrong user or password."));
                    break;
                case 5008:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Usuario no activo.", "O usuário não ativa.", "User not active."));
                    break;
                case 5009:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Membresia caducada.", "Membership expirado.", "Membership expired."));
                    break;
                case 5010:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Membresia perdida.", "Membership perdido.", "Membership lost."));
                    break;
                case 5011:
                    IOSNative.instance.ActivarToasIOS(HSClass.cambiarIdioma(string.Empty, "Usuario bloqueado.", "Usuário bloqueado.", "User blocked."));
                    break;
            }
        }
        // Logs the raw reply, including its first three bytes.
        print("Login: " + www.text);

    }
    /// <summary>
    /// Hooks for UI events that show or hide a given object.
    /// </summary>
    public void AbrirObjeto(GameObject objeto)
    {
        objeto.SetActive(true);
    }
    public void cerrarObeto(GameObject objeto)
    {
        objeto.SetActive(false);
    }

    /// <summary>
    /// Returns true only for integers above zero. For example, "2" gives true, while "-1", "0" and
    /// "abc" give false, because a failed parse falls back to 0.
    /// </summary>
    private bool setTerms(string strValue) {
        int val;

        val = int.TryParse(strValue, out val) ? int.Parse(strValue) : 0;

        return (val > 0);
    }
}
