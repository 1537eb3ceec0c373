/*
 * Bootstraps the app and owns its lifetime as a MonoBehaviour. Start hooks up logging, clears the
 * stored error log, loads settings and the panel store, fills the welcome text and queues the main
 * menu unless in debug mode. Update ticks the network client and carries out a queued main-menu
 * load. Static helpers let other code append to ClientLog, switch the running game, connect
 * through SearchPort and check the connection. Quit saves settings and stops the client before the
 * application exits.
 */
using UnityEngine;
using System.Collections;
using Shared;
using System;
using System.IO;

public class Main : MonoBehaviour
{
    /// <summary>
    /// Accumulated log text; Log, SetRunningGame and Start only ever append to it.
    /// </summary>
    public static string ClientLog = string.Empty;

    public bool bDebugMode;

    public static DashpanelStore Store;

    public static bool bFullDataMode = false;

    public static Main MainRef;

    public static Client m_Client;

    public GameObject BetaObject;
    public GameObject DemoObject;

    /// <summary>
    /// Set by LoadMainMenu and consumed by the next Update, so static code can request the scene
    /// change without starting a coroutine itself.
    /// </summary>
    private static bool bLoadMainMenu = false;

    /// <summary>
    /// Stops OnApplicationQuit from saving and stopping the client again after Quit already ran.
    /// </summary>
    private bool bHasQuit;

    //-------------------------------------------------------------//
    public static void Log(string logData, bool bNewLine = true)
    {
        Debug.Log(logData);

        // Lines end with CRLF; with bNewLine false, the next text joins the same line.
        if (bNewLine)
        {
            ClientLog += logData + "\r\n";
        }
        else
        {
            ClientLog += logData;
        }
    }

    public static void SetRunningGame(Shared.GameType runningGame, bool bForceReset = false)
    {
        // bForceReset runs the body even when the game is unchanged, which Start needs because
        // RunningGame already starts as None.
        if (bForceReset || Global.RunningGame != runningGame)
        {
            Global.RunningGame = runningGame;

            ClientLog += "Game Running:" + Global.RunningGame + "\r\n";

            // Full data mode is decided per game by the store, so Store must be set before the
            // first call.
            bFullDataMode = Store.ShouldRunInFullDataMode(Global.RunningGame);

            // The event name joins the game and the full-data flag with a colon.
            UnityEngine.Analytics.Analytics.CustomEvent(runningGame + ":" + bFullDataMode, new System.Collections.Generic.Dictionary<string, object>());

            // Reset the update data so that we get a complete update from the game
            Client.m_updateData = default(Shared.UpdateData);
        }
    }

    public static void LoadMainMenu()
    {
        bLoadMainMenu = true;
    }

    IEnumerator CallUnload(string sceneName)
    {
        AsyncOperation asyncOp = UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(sceneName);
        yield return asyncOp;
    }

    IEnumerator CallLoad(string sceneName)
    {
        AsyncOperation asyncOp = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
        yield return asyncOp;
    }

    void Start()
    {
        MainRef = this;

        Application.logMessageReceived += HandleLog;

        // The old error log (the file HandleLog saves) is removed on each start, so the file holds
        // the last error of the current session only.
        string errorLogFilePath = Application.persistentDataPath + "/errorlog";
        if (File.Exists(errorLogFilePath))
        {
            File.Delete(errorLogFilePath);
        }

        DataAccessor.InitDataAccessor();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
        // Store is fetched here, before the SetRunningGame call below that uses it.
        Store = this.gameObject.GetComponent<DashpanelStore>();
        Global.Load();

        {
            ClientLog += "Welcome to DashPanel.\r\n";
            ClientLog += "DashPanel includes free demo data readers that will read Speed, RPM and Gear.\r\nFull data readers are available for purchase from the store.\r\n";
            ClientLog += "\r\n";
            ClientLog += "Instructions:\r\n";
            ClientLog += "Download the server software to your PC from http://www.dashserver.example\r\n";
            ClientLog += "Run the server on your host Windows PC that is connected to the same WIFI network as this device and then connect via your chosen port. Ensure the server is not blocked by your firewall. The server will attempt to open the chosen port using UpnP however this is not possible on all routers. If your experience connection issues look for specific instructions for forwarding ports at http://portforward.com/.\r\n\r\n";
            ClientLog += "The server will automatically detect any compatible games running and transmit data to your chosen dashboard.\r\n";
            ClientLog += "\r\n";
        }

        UnityEngine.Analytics.Analytics.CustomEvent("App Start - Android", new System.Collections.Generic.Dictionary<string, object>());

        if (!bDebugMode)
        {
            LoadMainMenu();
        }

        // Set initial params otherwise all will be null
        SetRunningGame(Shared.GameType.None, true);

        if (bDebugMode)
        {
            // Debug mode skips the main menu and connects straight away to a fixed port and
            // address.
            SearchPort(9999, "192.168.1.100");
        }
    }

    public static bool IsClientConnected()
    {
        if (m_Client != null)
        {
            return m_Client.IsConnected();
        }

        return false;
    }

    public static void SearchPort(int portNum, string ipaddress)
    {
        // Any existing client is shut down first, and a new one is made only when the mode is
        // Server without a direct connection.
        if (m_Client != null)
        {
            m_Client.Quit();
            m_Client = null;

            // Search mode is Discover: server mode without a direct address.
            if (Client.Mode != Client.ClientMode.Server || Client.bDirectConnect)
            {
                return;
            }
        }

        try
        {
            m_Client = new Client();
            m_Client.Connect(portNum, ipaddress);
        }
        catch (Exception e)
        {
            Main.Log(e.Message);
            m_Client.Quit();
            m_Client = null;
            throw e;
        }
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        // Errors are stored only while ErrorLogging is on, and only for Error and Exception
        // entries.
        if (!Global.ErrorLogging)
        {
            return;
        }

        if (type != LogType.Exception && type != LogType.Error)
        {
            return;
        }

        // An error has occurred. Log it so we can get users to send it to us in debugging.
        string errorMessage = logString + System.Environment.NewLine + stackTrace;

        // This one is encrypted at the file level
        ES2.Save(errorMessage, "errorlog?encrypt=true&password=ERRORLOG_PASSWORD_PLACEHOLDER");
    }

    void Update()
    {
        if (m_Client != null)
        {
            m_Client.Tick(Time.deltaTime);
        }

        // The main menu is added first, then the scene at index 1, if there is one, is unloaded.
        if (bLoadMainMenu)
        {
            bLoadMainMenu = false;
            StartCoroutine(CallLoad("MainMenu"));
            if (UnityEngine.SceneManagement.SceneManager.sceneCount > 1)
            {
                UnityEngine.SceneManagement.Scene currScene = UnityEngine.SceneManagement.SceneManager.GetSceneAt(1);
                StartCoroutine(CallUnload(currScene.name));
            }
        }
    }

    void OnApplicationQuit()
    {
        // Settings are saved and the client stopped here only in the editor, and only if Quit has
        // not already run.
        if (Application.isEditor && !bHasQuit)
        {
            Quit();
        }
    }

    public void Quit()
    {
        bHasQuit = true;
        Global.Save();

        if (m_Client != null)
        {
            m_Client.Quit();
        }

        Application.Quit();
    }
}
