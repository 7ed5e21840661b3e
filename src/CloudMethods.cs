/*
 * Drives a Unity registration and login form and the server calls behind it. Input-field and
 * dropdown callbacks check each field, copy its text into the public strings and set a matching
 * ...Ok flag. The country list is fetched into _pais and codigoPaises, and those arrays must be
 * filled before CheckValidCountry or CountryCode run. A valid email in CheckEmail starts
 * registration through RegistrarUsuario, which reads the strings the earlier callbacks stored.
 * Both account requests send a User-Agent header of userGame:passGame. Results are written into
 * LoginUnity statics and PlayerPrefs, and Start resumes login from a stored "rol" preference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Public fields are wired in the inspector, and the static fields are shared with other scripts
/// such as LoginUnity and UIHandler.
/// </summary>
public class CloudMethods : MonoBehaviour {
    //atributos publicos para obtener instancias en el UIHandler
    public Button btnOkMail, btnOkSponsor;
    public GameObject toolTipEmailInvalido;
    public string
        idJuego, nombre, apellido, pais, usuario, correo, sponsor, telefono;
    /// <summary>
    /// Device id built as "ANDROID_" plus SystemInfo.deviceUniqueIdentifier in Start (only when no
    /// role is stored), RegistrarUsuario and CheckExistingUser; it is posted as idcelular or imei.
    /// </summary>
    public static string imeiDEVICE;
    public GameObject cronometro;
    /// <summary>
    /// Each flag is set by its Check... callback (termsOk by ChangeToggleValue), and CamposValidos
    /// ANDs all ten together.
    /// </summary>
    public bool nameOk, lastNameOk, countryOk, userOk, mailOk, reMailOk, passOk, rePassOk, phoneOk, termsOk;
    /// <summary>
    /// Each entry is "first-second" from a pair of server items; codigoPaises[i] belongs to _pais[i
    /// + 1] because _pais[0] is the placeholder label.
    /// </summary>
    public string[] codigoPaises;
    /// <summary>
    /// Country names in dropdown order, with index 0 as the "Country..." placeholder;
    /// CheckValidCountry indexes it directly by dropdown value.
    /// </summary>
    public string[] _pais;
    //atributos para el login
    public static string userGame = "YOUR_AUTH_USER";
    /// <summary>
    /// Joined with userGame as "user:pass" into the User-Agent header of the registration and
    /// user-check requests.
    /// </summary>
    public static string passGame = "YOUR_AUTH_PASSWORD";
    //la linea de arriba es la contraseña que valida el servidor
    //estas variables son para controlar el rol del usuario controlador
    public static string ROLUSUARIO;
    public GameObject panelCargando, panelSponsor, panelCorreo;

    /// <summary>
    /// Only btn_rol_usuario assigns this field; the other methods look up LoginUnity into locals.
    /// </summary>
    private LoginUnity loginUnity;

    #region RoleUsuario
    /// <summary>
    /// Stores the chosen role first, so it is kept even when no LoginUnity is in the scene and only
    /// the forwarding step is skipped.
    /// </summary>
    public void btn_rol_usuario(string opcion) {
        ROLUSUARIO = opcion;
        loginUnity = FindObjectOfType<LoginUnity>();
        if (loginUnity != null) { loginUnity.RolUsuario(ROLUSUARIO);}
    }
    //EL juego llamará a estos metodos para seleccionar el rol del usuario
    public void AutomaticLogin() {
        //Verificar el rol del usuario
        LoginUnity login = FindObjectOfType<LoginUnity>();
        // The stored role is read into LoginUnity.rolUsuario only when a LoginUnity exists;
        // otherwise nothing changes.
        if (login != null) {
            LoginUnity.rolUsuario = PlayerPrefs.GetString("rol");
            login.RolUsuario(LoginUnity.rolUsuario);
        }
    }
    /// <summary>
    /// Unlike AutomaticLogin, both statics get the stored role before the lookup, so they hold it
    /// even if no LoginUnity is found.
    /// </summary>
    public void AutomaticFBLogin() {
        ROLUSUARIO = LoginUnity.rolUsuario = PlayerPrefs.GetString("rol");
        //Verificar el rol del usuario
        LoginUnity login = FindObjectOfType<LoginUnity>();
        if (login != null) {
            login.RolUsuario(LoginUnity.rolUsuario);
        }
    }

    /// <summary>
    /// Only writes the two statics; LoginUnity.RolUsuario is not called here.
    /// </summary>
    public void SetRol(string rol) { ROLUSUARIO = LoginUnity.rolUsuario = rol; }
    #endregion
    
    #region Comprobar campos en blanco Registro
    /// <summary>
    /// The OK button is enabled exactly when the field has text; an empty field clears sponsor and
    /// shows a toast instead of keeping the previous code.
    /// </summary>
    public void CheckEmptySponsor(InputField input) {
        btnOkSponsor.interactable = !string.IsNullOrEmpty(input.text);
        if (!string.IsNullOrEmpty(input.text)) { sponsor = input.text; } else { sponsor = string.Empty;
            IOSNative.instance.ActivarToasIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "El codigo de descarga esta vacío.", "O download do código está vazio.", "The download code is empty."));
            Debug.Log("Sponsor is empty");
        }
    }

    /// <summary>
    /// Stored role "miembro" leads to AutomaticLogin, any other non-empty role to AutomaticFBLogin,
    /// and no role only builds the device id. Example: rol "fb" goes to AutomaticFBLogin.
    /// </summary>
    private void Start() {
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString("rol"))) {
            if (PlayerPrefs.GetString("rol").Equals("miembro")) {
                AutomaticLogin();
            } else {
                AutomaticFBLogin();
            }
        } else {
            imeiDEVICE = "ANDROID_" + SystemInfo.deviceUniqueIdentifier;
        }
    }
    /// <summary>
    /// Fetches countries only while _pais has no entries; a filled list is left as is.
    /// </summary>
    public void CheckLoadedCountries() {
        if (_pais.Length <= 0) {
            CargarPaises();
        }
    }

    /// <summary>
    /// The username is stored lowercased, for example "Ana" becomes "ana"; on empty input userOk
    /// turns false and usuario keeps its previous value.
    /// </summary>
    public void CheckEmptyFieldUser(InputField input) {
        string tooltipText = string.Empty;
        if (string.IsNullOrEmpty(input.text)) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "El usuario está vacio.", "O usuário está vazio.", "The username is empty.");
            userOk = false;
        } else { userOk = true; usuario = input.text.ToLower(); }
    }
    /// <summary>
    /// Only passOk is recorded and the password text is not stored in any field; format acceptance
    /// is decided by HSClass.EsTextoValido.
    /// </summary>
    public void CheckEmptyFieldPassword(InputField input) {
        string tooltipText = string.Empty;
        if (string.IsNullOrEmpty(input.text)) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "La contraseña está vacía.", "La contraseña está vacía.", "The password is empty.");
            passOk = false;
        } else if (!OBTARIX.HSClass.EsTextoValido(input.text)) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "Al menos 6 caracteres, un número, un punto y una mayúscula", "Pelo menos 6 caracteres, um número, um ponto e uma de capital", "At least 6 characters, a number, a dot and a capital");
            passOk = false;
        } else {
            passOk = true;
        }
    }
    public void CheckMatchPasswords(InputField input) {
        string tooltipText = string.Empty;
    }
    /// <summary>
    /// On empty input nameOk turns false and nombre keeps whatever it held before.
    /// </summary>
    public void CheckEmptyFieldName(InputField input) {
        string tooltipText = string.Empty;
        if (string.IsNullOrEmpty(input.text)) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "El nombre está vacio.", "O nome está vazio.", "The name is empty.");
            nameOk = false;
        } else {
            nameOk = true; nombre = input.text;
        }
    }

    /// <summary>
    /// Same pattern as the name check, for apellido and lastNameOk.
    /// </summary>
    public void CheckEmptyFieldLastName(InputField input) {
        string tooltipText = string.Empty;
        if (string.IsNullOrEmpty(input.text)) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "Apellido está vacio.", "Nome está vazio.", "The lastname is empty.");
            lastNameOk = false;
        } else { lastNameOk = true; apellido = input.text; }
    }

    /// <summary>
    /// Three outcomes: empty, rejected by HSClass.EsEmailValido, or valid. Only the valid case
    /// stores correo, hides panelCorreo and starts registration right away.
    /// </summary>
    public void CheckEmail(InputField input) {
        string tooltipText = string.Empty;
         if (string.IsNullOrEmpty(input.text)) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "El correo está vacío.", "Mail é inválido.", "The email is empty.");
            mailOk = false;
        }
        else if (!OBTARIX.HSClass.EsEmailValido(input.text)) {
            toolTipEmailInvalido.SetActive(true);
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "El correo es inválido.", "Mail é inválido.", "Invalid email.");
            mailOk = false;
        }

        else
        {
            mailOk = true; correo = input.text;
            panelCorreo.SetActive(false);
            // Registration begins here without reading CamposValidos, using whatever the other
            // fields hold at this moment.
            RegistrarUsuario();
        }
        // Runs after every branch, so the tooltip is visible exactly when mailOk is false; the
        // valid case hides it again.
        toolTipEmailInvalido.SetActive(!mailOk);
        // Passing true lets GetComponentInChildren also find a Text that is inactive.
        toolTipEmailInvalido.GetComponentInChildren<Text>(true).text = tooltipText;
        // The email OK button follows mailOk, so it is disabled after an empty or rejected
        // address.
        DisableOkButton(btnOkMail, mailOk);
    }
    void DisableOkButton(Button button, bool interactable) { button.interactable= interactable; }

    /// <summary>
    /// Clears the sponsor code without touching btnOkSponsor.
    /// </summary>
    public void EmptySponsor() {
        sponsor = string.Empty;
    }

    public void CheckMatchEmails(InputField input) {
        string tooltipText = string.Empty;
        if (!correo.Equals(input.text)) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "Los correos no coinciden.", "Mails não coincidem.", "The emails do not match.");
            reMailOk = false;
        }
        else { reMailOk = true; }
    }
    /// <summary>
    /// On empty input phoneOk turns false and telefono keeps its previous value.
    /// </summary>
    public void CheckEmptyFieldPhone(InputField input) {
        string tooltipText = string.Empty;
        if (string.IsNullOrEmpty(input.text)) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "Telefono está vacío.", "Telefone está vazio.", "The phone is empty.");
            phoneOk = false;
        } else { phoneOk = true; telefono = input.text; }
    }
    /// <summary>
    /// Dropdown value 0 is the placeholder and is rejected. Example: value 3 stores _pais[3], whose
    /// code pair is codigoPaises[2], so the dropdown options must follow _pais order.
    /// </summary>
    public void CheckValidCountry(Dropdown item) {
        string tooltipText = string.Empty;
        if (item.value == 0) {
            tooltipText = OBTARIX.HSClass.cambiarIdioma(string.Empty, "Selecciona un país.", "Selecione um país.", "Choose a country.");
            countryOk = false;
        }
        else { countryOk = true; pais = _pais[item.value]; }

    }
    //Metodo para poder cambiar a minuscula el texto de usuario y correo
    public void SetSponsor(InputField input) { sponsor = input.text; }

    /// <summary>
    /// Rewrites the field's text in place using string.ToLower, which follows the current culture.
    /// </summary>
    public void ToLowerText(InputField text) {
        text.text = text.text.ToLower();
    }


    #endregion
    #region carga lista paises
    /// <summary>
    /// When the list is already loaded, only the placeholder at index 0 is relabeled for
    /// ManagerIdiomaScript.IDIOMAJUEGO; otherwise the list is fetched.
    /// </summary>
    public void CargarPaises() {
        if (_pais.Length > 0) {
            
            ManagerIdiomaScript managerIdiomaScript = FindObjectOfType<ManagerIdiomaScript>();
            _pais[0]=OBTARIX.HSClass.cambiarIdiomaViaVariable(managerIdiomaScript.IDIOMAJUEGO, _pais[0], "País...", "País...", "Country...");
        } else {
            // The argument is trimmed and posted as the "contra" form field.
            StartCoroutine(IECargarPaises("pototo"));
        }
    }
    private IEnumerator IECargarPaises(string contraseña) {
        WWWForm logForm = new WWWForm();
        logForm.AddField("contra", contraseña.Trim());
        WWW www = new WWW(URls.urlCargarPaises, logForm);
        yield return www;
        // The body is trimmed before splitting, but a trailing '*' is kept, which is why one item
        // is dropped below.
        var respuesta = www.text.Trim();
        if (string.IsNullOrEmpty(www.error)) {
            // Example: "A*B*C*D*" splits into A, B, C, D and "", length 5, so (5 - 1) / 2 = 2
            // pairs give codigoPaises {"A-B", "C-D"} and _pais {placeholder, "B", "D"}.
            var info = respuesta.Split('*');//se separa por ejemplo-> Afganistan-AFG --> |0|-----|1|
            int iPares = 0, iImpares = 1;
            //se toma la longitud y se resta 1 , pues la informacion recibida este muy al final
            //se divide entre dos, pues la informacion a tomar esta por pares información de pais y de codigos.
            codigoPaises = new string[(info.Length - 1) / 2];
            // One extra slot for the placeholder at index 0.
            _pais = new string[codigoPaises.Length + 1];
            // _pais[0] is still null in the new array when it is passed here.
            _pais[0] = OBTARIX.HSClass.cambiarIdioma(_pais[0], "País...", "País...", "Country...");
            for (int i = 0; i < codigoPaises.Length; i++) {//mientras se recorre la lista de paises..
                codigoPaises[i] = info[iPares] + "-" + info[iImpares];
                _pais[i + 1] = info[iImpares];
                // Both indices advance by two, so each iteration consumes one first/second pair.
                iPares += 2;
                iImpares += 2;
            }
        } else {
            // On a connection error both arrays keep their previous contents.
            Debug.LogError("Ha ocurrido un error durante la conexion al servidor");
            IOSNative.instance.ActivarToasIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Imposible conectarse al servidor", "Não é possível conectar ao servidor", "Unable to connect to the server"));
        }
    }
    #endregion
    #region Registrar usuario
    /// <summary>
    /// True only when all ten flags are set.
    /// </summary>
    private bool CamposValidos() {
        return userOk && passOk && rePassOk && nameOk && lastNameOk && mailOk && reMailOk && countryOk && phoneOk && termsOk;
    }

    public void RegistrarUsuario() {
        //la primera vez,se reciben todos los parametros necesarios del formulario de registro
        imeiDEVICE = "ANDROID_" + SystemInfo.deviceUniqueIdentifier;
        // A stored country longer than two characters is treated as a name and mapped through
        // CountryCode; shorter values, such as "B", are sent unchanged.
        StartCoroutine(IERegistroUsuario(userGame, passGame, usuario, nombre, apellido, pais.Length > 2 ? CountryCode(pais) : pais, sponsor, LoginUnity.idJuego.ToString(), imeiDEVICE, correo));

    }

    //metodo que recive por parametro lo digitado en el formulario de registro , desde el evento del boton del canvas
    private IEnumerator IERegistroUsuario(string userGame, string passGame, string usuario, string nombre, string apellido, string pais, string sponsor, string idjuego, string imei, string correo) {
        panelCargando.SetActive(true);
        int intCase = 0;
        ManagerIdiomaScript managerIdioma = FindObjectOfType<ManagerIdiomaScript>();
        // The language index comes from ManagerIdiomaScript, or from PlayerPrefs "idioma" when
        // that script is absent. 0 maps to es, 1 to en, 2 to pt, and any other value to es.
        if (managerIdioma != null) { intCase = managerIdioma.IDIOMAJUEGO; } else { intCase = PlayerPrefs.GetInt("idioma"); }
        string idioma = string.Empty;
        switch (intCase) {
            case 0:
                idioma = "es";
                break;
            case 2:
                idioma = "pt";
                break;
            case 1:
                idioma = "en";
                break;
            default:
                idioma = "es";
                break;
        }
        // nombre, apellido, pais, correo and idioma are trimmed; usuario, sponsor, idjuego and
        // idcelular are sent as given.
        WWWForm logForm = new WWWForm();
        logForm.AddField("usuario", usuario);
        logForm.AddField("nombre", nombre.Trim());
        logForm.AddField("apellido", apellido.Trim());
        logForm.AddField("pais", pais.Trim());
        logForm.AddField("sponsor", sponsor);
        logForm.AddField("idjuego", idjuego);
        logForm.AddField("idcelular", imei);
        logForm.AddField("correo", correo.Trim());
        logForm.AddField("idioma", idioma.Trim());

        // The form's own headers are reused so the content type is kept, with User-Agent
        // overwritten; passing raw data makes WWW send a POST.
        Dictionary<string, string> headers = logForm.headers;
        byte[] rawData = logForm.data;
        headers["User-Agent"] = string.Empty + userGame + ":" + passGame;
        WWW www = new WWW(URls.urlRegistroCliente, rawData, headers);
        yield return www;
        // The trimmed body is compared against fixed texts; a text that matches no branch gives no
        // feedback once the panel is hidden.
        var ERROR = www.text.Trim();
        panelCargando.SetActive(false);
        if (string.IsNullOrEmpty(www.error)) {
            // "Datos no validos 11" is reported only when a sponsor was sent. Equals is exact, so
            // this text never falls into the "Datos no validos 1" branch below.
            if (!string.IsNullOrEmpty(sponsor) && ERROR.Equals("Datos no validos 11")) {//si el sponsor es invalido
                Debug.LogError("Sponsor invalido");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "El Código es inválido", "O Código é inválido", "Invalid code"));
            } else if (ERROR.Equals("Error al insertar en download")) {//error insertando el sponsor
                Debug.LogError("No se han podido guardar los datos");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Uno o más campos invalidos", "Um ou mais campos inválidos", "Some fields are invalids"));
            } else if (ERROR.Equals("Datos no validos 1")) {//nombre
                Debug.LogError("Nombre Invalido");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Nombre inválido", "nome inválido", "Invalid name"));
            } else if (ERROR.Equals("Datos no validos 2")) {//apellido
                Debug.LogError("Apellido Invalido");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Apellido Invalido", "nome inválido", "Invalid Last Name"));
            } else if (ERROR.Equals("Datos no validos 3")) {//Pais
                Debug.LogError("Pais Invalido");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "País Invalido", "País inválido", "Invalid Country"));
            } else if (ERROR.Equals("Datos no validos 4")) {//usuario
                Debug.LogError("Usuario Invalido");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Nombre de usuario invalido", "Nombre de usuario invalido", "Invalid User Name"));
            } else if (ERROR.Equals("Datos no validos 5")) {//correo
                Debug.LogError("Correo Invalido");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Correo electronico invalido", "E-mail inválido", "Invalid E-mail"));
            } else if (ERROR.Equals("Datos no validos 6")) {//confirmacion de correo
                Debug.LogError("Confirmacion de correo Invalido");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Confirmacion de correo Invalido", "-Mail de confirmação inválido", "Invalid E-mail Confirmation"));
            } else if (ERROR.Equals("Datos no validos 7")) {//contraseña
                Debug.LogError("Contraseña Invalida");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Contraseña Invalida", "Password substituições", "Invalid Password"));
            } else if (ERROR.Equals("Datos no validos 9")) {//key
                Debug.LogError("Key Invalido");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "El voucher no es valido.", "O voucher não é válido.", "Invalid voucher"));
            }
            else if (ERROR.Equals("El valor del epin no concuerda con el precio del juego")) {//el pin no concuerda con el juego
                Debug.LogError("El valor del epin no concuerda con el precio del juego");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "El valor del voucher no concuerda con el precio del juego", "O valor do vale não corresponde ao preço do jogo", "The voucher value does not match with the game price"));
            } else if (ERROR.Equals("El pin o el key no concuerdan")) {//el pin no concuerda con el key
                Debug.LogError("El pin o el key no concuerdan");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "El voucher no es valido.", "O voucher não é válido.", "Invalid voucher."));
            } else if (ERROR.Equals("Error al guardar")) {//Error al guardar en el servidor
                Debug.LogError("Error al guardar");
            } else if (ERROR.Equals("para poder registrarse debe digitar un pin y un key de juegos")) {//Se manda vacio el pin y la key
                Debug.LogError("Para registrarse debe digitar un pin y un key de juegos");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Para registrarse debe digitar un voucher de juegos", "Para se inscrever é necessário digitar um voucher Jogos", "In order to register, you must type a game voucher"));
            } else if (ERROR.Equals("El usuario o el correo que digito ya existen")) {//Si el correo o el usuario ya esta registrado
                Debug.LogError("El usuario o el correo ya existen");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Oops, parece que ya tienes una cuenta registrada con este email, " + correo, "Opa, parece que você já tem uma conta registada com este e-mail, " + correo, "Oops, It looks like you already have an account registered with this e-mail, " + correo));
                if (panelCorreo != null) { panelCorreo.SetActive(true); }
            } else if (ERROR.Equals("los correos ingresadas no concuerdan")) {//los correos ingresados no concuerdan
                Debug.LogError("Los correos ingresadas no concuerdan");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Las direcciones de correo ingresadas no concuerdan", "Endereços informados não correspondem", "E-mails do not match"));
            } else if (ERROR.Equals("las claves ingresadas no concuerdan")) {//las claves o contraseñas ingresadas no concuerdan
                Debug.LogError("Las claves ingresadas no concuerdan");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Las contraseñas ingresadas no concuerdan", "Senhas digitadas não correspondem", "Passwords do not match"));
            } else if (ERROR.Equals("la clave debe contener al menos  6  caracteres un numero ,un punto y una mayuscula")) {//la contraseña no tiene los requisitos minimos
                Debug.LogError("La clave debe contener al menos 6 caracteres un numero ,un punto y una mayuscula");
                IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "La contraseña debe contener al menos 6 caracteres, un número, un punto y una mayúscula", "A senha deve conter pelo menos 6 caracteres, um número, um ponto e uma de capital", "The password must contain at least 6 characters, a number, a dot and a capital"));
            } else if (ERROR.Equals("Datos insertados exitosamente")) {//registro del usuario exitoso
                Debug.Log("Registro existoso");
                PlayerPrefs.SetString("invitado", usuario);
                PlayerPrefs.SetString("contraseñaInv", "1234");
                LoginUnity login = FindObjectOfType<LoginUnity>();
                if (login != null) {
                    LoginUnity.usuario = usuario;//se le asigna al Unity el nombre de usuario creado
                    LoginUnity.contraseña = "1234";//en este caso se le asignará la constraseña que viene por default
                    login.RolUsuario(LoginUnity.rolUsuario);//su rol debe ser usuario
                    panelSponsor.SetActive(false);
                }

            } else if (ERROR.Equals("ya se encuentra registrado el idjuego y el idcelular")) {//ya esta registrado el idjuego y el idcelular
                Debug.LogWarning("Ya se encuantra registrado. pero registro exitoso");

                PlayerPrefs.SetString("invitado", usuario);
                PlayerPrefs.SetString("contraseñaInv", "1234");
                LoginUnity login = FindObjectOfType<LoginUnity>();
                if (login != null) {
                    LoginUnity.usuario = usuario;//se le asigna al Unity el nombre de usuario creado
                    LoginUnity.contraseña = "1234";//en este caso se le asignará la constraseña que viene por default
                    login.RolUsuario(LoginUnity.rolUsuario);//su rol debe ser usuario
                    panelSponsor.SetActive(false);
                }
            }
        } else {
            Debug.LogError("Ha ocurrido un error durante la conexion al servidor");
            IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma(string.Empty, "Imposible conectarse al servidor", "Não é possível conectar ao servidor", "Unable to connect to the server"));
            Debug.LogError(www.error);
        }
    }
    #endregion
    #region metodos cuando se ingresa al juego
    /// <summary>
    /// Rebuilds the device id before every check and prints it, so it exists even when Start
    /// skipped it.
    /// </summary>
    public void CheckExistingUser(string usuario) {
        imeiDEVICE = "ANDROID_" + SystemInfo.deviceUniqueIdentifier;
        print("imei: " + imeiDEVICE);
        StartCoroutine(IECheckExistingUser(usuario, userGame, passGame, LoginUnity.idJuego.ToString(), imeiDEVICE));
    }
    //metodo que consulta si un usuario esta registrado en el servidor
    private IEnumerator IECheckExistingUser(string id, string userGame, string passGame, string idjuego, string _imei) {

        // Posts the given id, the game id and the device id; the credentials travel only in the
        // header.
        WWWForm logForm = new WWWForm();
        logForm.AddField("id", id);
        logForm.AddField("idjuego", idjuego);
        logForm.AddField("imei", _imei);

        Dictionary<string, string> headers = logForm.headers;
        byte[] rawData = logForm.data;
        headers["User-Agent"] = string.Empty + userGame + ":" + passGame;
        WWW www = new WWW(URls.urlCheckUser, rawData, headers);
        yield return www;
        if (string.IsNullOrEmpty(www.error)) {
            string idUser = www.text.Trim();
            // A numeric answer becomes the user id, for example "42" gives 42; any non-numeric
            // text, such as "noexiste", gives 0.
            LoginUnity.idUsuario = int.TryParse(idUser, out LoginUnity.idUsuario) ? int.Parse(idUser) : 0;
            if (LoginUnity.idUsuario > 0) {
                // Guest credentials are written only when both keys are empty, so credentials
                // saved earlier are kept.
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("invitado")) && string.IsNullOrEmpty(PlayerPrefs.GetString("contraseñaInv"))) {
                    PlayerPrefs.SetString("invitado", id);
                    PlayerPrefs.SetString("contraseñaInv", "1234");
                }
                // The role is applied here only when none is stored, because Start already handled
                // a stored role.
                if (string.IsNullOrEmpty(PlayerPrefs.GetString("rol"))) {
                    LoginUnity login = FindObjectOfType<LoginUnity>();
                    if (login != null) {
                        login.RolUsuario(LoginUnity.rolUsuario);//su rol debe ser usuario
                    }
                }
            }
            else if (idUser.Equals("noexiste")) {
                if (!string.IsNullOrEmpty(UIHandler.codesponsor)) {
                    RegistrarUsuario();//el usuario no esta registrado => se puede realizar el registro
                } else {
                    panelSponsor.SetActive(true);
                }
            }

        } else { Debug.LogError(www.error); }
    }
    #endregion
    public void Salir() {
        // Application.Quit has no effect inside the Unity editor.
        Application.Quit();
    }

    public void TermsAndConditions() {
        // The document opens in Portuguese only when PlayerPrefs "idioma" equals
        // HSClass.Idioma.Portugues; every other value gets the Spanish document.
        string url = PlayerPrefs.GetInt("idioma") == (int)OBTARIX.HSClass.Idioma.Portugues ? "https://solrenia.example/doc/terms.pdf" : "https://solrenia.example/doc/Terminos_y_Condiciones.pdf";
        Application.OpenURL(url);
    }

    public void ChangeToggleValue(Toggle toggleTerms) {
        // Keeps termsOk equal to the toggle on every change, so unticking it clears the flag.
        termsOk = toggleTerms.isOn;
    }

    /// <summary>
    /// Linear search over _pais; a match at index i returns the part before '-' in codigoPaises[i -
    /// 1]. With the example above, "D" at index 2 gives "C-D" and returns "C". With no match it
    /// returns the literal "Colombia".
    /// </summary>
    string CountryCode(string country) {
        for (int i = 0; i < _pais.Length; i++) {
            if (_pais[i].Equals(country))
                return codigoPaises[i - 1].Split('-')[0];
        }
        return "Colombia";
    }


    #region Optional scripts UI
    /// <summary>
    /// Keeps the text only when it is non-empty and accepted by HSClass.EsEmailValido, otherwise it
    /// clears correo; mailOk and the tooltip are left as they are.
    /// </summary>
    public void SetEmptyEmail(InputField input) {
        correo = string.IsNullOrEmpty(input.text) || !OBTARIX.HSClass.EsEmailValido(input.text)  ? string.Empty : input.text;
    }
    #endregion
}
