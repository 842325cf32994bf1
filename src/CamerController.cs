using UnityEngine;

public class CamerController : MonoBehaviour
{
    GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up by name each time the scene loads, so the player object must be named TOKO.
        this.player = GameObject.Find("TOKO");
    }

    // Update is called once per frame
    void Update()
    {
       // Follows only the player's x; height is pinned at 1 and the camera keeps its own z depth.
       this.transform.position = new Vector3(player.transform.position.x, 1,this.transform.position.z); 
    }
}
