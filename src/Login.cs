/*
 * Handles account access through PlayFab: device-bound login, email login, registration and
 * password recovery. Each is an asynchronous request whose success or error callback updates
 * messageText. One instance survives scene loads through the static PFL. The player ID from the
 * last successful login is kept in the static PlayFabID, which GameSystem checks before saving to
 * the cloud. A successful login loads Home; registration and recovery return to the login page.
 */
using PlayFab;
using PlayFab.ClientModels;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Login : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI messageText;

    [Header("Login")]
    [SerializeField] TMP_InputField emailLoginInput;
    [SerializeField] TMP_InputField passwordLoginInput;
    [SerializeField] GameObject loginPage;

    [Header("Regi")]
    [SerializeField] TMP_InputField emailRegiInput;
    [SerializeField] TMP_InputField usernameRegiInput;
    [SerializeField] TMP_InputField passwordRegiInput;
    [SerializeField] GameObject regiPage;

    [Header("Recover")]
    [SerializeField] TMP_InputField emailRecoverInput;
    [SerializeField] GameObject recoverPage;

    [Header("UserData")]
    public static string PlayFabID;
    public static Login PFL;

    private void Awake()
    {
        // A second Login that arrives with a reloaded scene destroys itself, so PFL keeps the
        // first one and its UI references.
        if (PFL != null && PFL != this)
        {
            Destroy(this.gameObject);
            return;
        }
        PFL = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void OpenLoginPage()
    {

        // recoverPage is not changed here.
        loginPage.SetActive(true);
        regiPage.SetActive(false);

    }

    //abre a página de registro
    public void OpenRegisterPage()
    {
        loginPage.SetActive(false);
        regiPage.SetActive(true);
    }

    //login automático, para não criar a necessidade de registro
    public void GenericLogin()
    {
        // With CreateAccount set to true, the first call from a device creates the account, and
        // later calls log into that same account because CustomId is the device's unique
        // identifier.
        PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest()
        {
            CustomId = SystemInfo.deviceUniqueIdentifier,
            CreateAccount = true,
            InfoRequestParameters = new GetPlayerCombinedInfoRequestParams

            {
                GetPlayerProfile = true
            }
        }, OnLoginSuccess, OnError);
    }

    public void LoginUser()
    {

        // Success and failure use the same callbacks as GenericLogin.
        PlayFabClientAPI.LoginWithEmailAddress(new LoginWithEmailAddressRequest()
        {
            Email = emailLoginInput.text,
            Password = passwordLoginInput.text
        }, OnLoginSuccess, OnError);



    }

    void OnLoginSuccess(LoginResult result)
    {
        // Stored before Home loads, so GetPlayerID returns it in later scenes.
        PlayFabID = result.PlayFabId;
        messageText.text = "Loggin in";
        SceneManager.LoadScene("Home");
    }

    public void RegisterUser()
    {
        // With RequireBothUsernameAndEmail set to false, the request needs no username besides the
        // email; the typed name is sent as the display name.
        PlayFabClientAPI.RegisterPlayFabUser(new RegisterPlayFabUserRequest()
        {
            DisplayName = usernameRegiInput.text,
            Email = emailRegiInput.text,
            Password = passwordRegiInput.text,
            RequireBothUsernameAndEmail = false
        }, OnRegisterSuccess, OnError);
    }

    /// <summary>
    /// Registering does not log the player in; it only returns them to the login page.
    /// </summary>
    void OnRegisterSuccess(RegisterPlayFabUserResult result)
    {
        messageText.text = "Nova conta criada!";
        OpenLoginPage();
    }

    /// <summary>
    /// Every request here uses this callback; it shows the service's message to the player and logs
    /// the full report.
    /// </summary>
    void OnError(PlayFabError error)
    {
        messageText.text = error.ErrorMessage;
        Debug.Log(error.GenerateErrorReport());
    }

    public void RecoverUser()
    {
        // TitleId comes from the SDK settings because this request must name the title explicitly.
        PlayFabClientAPI.SendAccountRecoveryEmail(new SendAccountRecoveryEmailRequest
        {
            Email = emailRecoverInput.text,
            TitleId = PlayFabSettings.TitleId
        }, OnRecoverySuccess, OnError);
    }

    void OnRecoverySuccess(SendAccountRecoveryEmailResult obj)
    {
        OpenLoginPage();
        messageText.text = "Enviado email para recuperação de senha";
    }

    public void GoToScene(string nameScene)
    {
        SceneManager.LoadScene(nameScene);
    }

    /// <summary>
    /// Returns the static ID, so the result is null before any successful login.
    /// </summary>
    public string GetPlayerID()
    {
        return PlayFabID;
    }
}
