/*
 * Connects to Photon when the menu loads and joins the default lobby. A player can then create or
 * join a two-player room named in an input field. When a second client joins, every client is told
 * to load the Game scene, and each joining client hides the menu buttons and shows the connect
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class MenuController : Photon.MonoBehaviour
{
    /// <summary>
    /// Passed to ConnectUsingSettings as the game version string. Photon keeps clients with
    /// different version strings apart.
    /// </summary>
    [SerializeField] private string VersionName = "0.1";

    [SerializeField] private GameObject ConnectPanel;
    [SerializeField] private InputField createInput;
    [SerializeField] private InputField joinInput;

    [SerializeField] private bool wait = false;

    private void Awake() {
        PhotonNetwork.ConnectUsingSettings(VersionName);
    }

    // Start is called before the first frame update
    void Start()
    {
        
        
        
    }

    [PunRPC]
    private void GoToGame() {
        

        PhotonNetwork.LoadLevel("Game");

        
    }

    private void OnConnectedToMaster() {
        
        PhotonNetwork.JoinLobby(TypedLobby.Default);
      
    }

    public void CreateGame() {
        
        PhotonNetwork.CreateRoom(createInput.text, new RoomOptions() {MaxPlayers = 2}, null);
        
        
    }

    public void JoinGame() {
        
        PhotonNetwork.JoinOrCreateRoom(joinInput.text, new RoomOptions() { MaxPlayers = 2 }, TypedLobby.Default);
        
        
    }

    private void OnJoinedRoom() {
        
        // Only a joiner that is not master sends the RPC, so the room's creator waits on the panel
        // until a second player arrives.
        if (!PhotonNetwork.player.IsMasterClient) {
            photonView.RPC("GoToGame", PhotonTargets.All);
        }
        GameObject.Find("Join").SetActive(false);
        GameObject.Find("Create").SetActive(false);
        GameObject.Find("mpnormal").SetActive(false);
        GameObject.Find("mpshuffle").SetActive(false);
        GameObject.Find("mpeverything").SetActive(false);
        ConnectPanel.SetActive(true);
    }

    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
        
    }
}
