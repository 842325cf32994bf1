/*
 * Runs a side-scrolling room loop. Arrow keys walk and flip the character, and crossing the right
 * edge (x ≥ 70) or the left edge (x ≤ -29) warps it back to x = -10 and rebuilds the room. A
 * random dice value drawn on each warp decides which edge advances count and which resets it to 0,
 * and ihen then spawns that dice's room variation. Once count reaches 9 the edge branches stop
 * matching, so walking right can reach x 152–156, which loads ClearScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
GameObject player;
private float moveSpeed = 5.0f;
private GameObject obje; 
private GameObject obje1; 
private GameObject obje2; 
private GameObject obje3; 
private GameObject homeobject;
private GameObject postar;
private GameObject posutar;
public GameObject[] ExitPrefud;
public GameObject[] posutarPrefud;
public GameObject hsPrefud;
public GameObject BGPrefud;
/// <summary>
/// Counts rooms passed in a row and is also the index into ExitPrefud, so that array needs at least
/// 10 entries.
/// </summary>
int count;
Animator animator;
/// <summary>
/// Starts at 0 before the first warp. After that, 1 makes the right edge advance and 2–5 make the
/// left edge advance.
/// </summary>
int dice;

    // Start is called before the first frame update
    void Start()
    {
        this.player  = GameObject.Find("TOKO");
        this.postar = GameObject.Find("POSUTAR");
        Application.targetFrameRate = 60;
        animator = GetComponent<Animator>();
    }
    /// <summary>
    /// Clears the previous room's spawned objects, then builds the variation for dice: 1 adds
    /// nothing, 2 and 3 place a random posutarPrefud copy mirrored horizontally or vertically, and
    /// 4 and 5 place three objects at x 20, 40 and 60.
    /// </summary>
    void ihen(int dice)
    {
        // Only one group is cleared per call, and posutar is checked first.
        if(this.posutar)
        {
            Destroy(this.posutar);
        }
        else if(this.obje1)
        {
            Destroy(this.obje1);
            Destroy(this.obje2);
            Destroy(this.obje3);
        }
        
        // The integer Range excludes its max, so this picks index 0–6 and posutarPrefud needs at
        // least 7 entries.
        int ugokasu = Random.Range(0, 7);
        Vector2 Hozon = this.posutarPrefud[ugokasu].transform.position;
        Vector2 homeScall = this.posutarPrefud[ugokasu].transform.localScale;
        switch(dice)
        {
            case 1:
            break;
            case 2:
            this.posutar = Instantiate(posutarPrefud[ugokasu],
            new Vector3(Hozon.x,Hozon.y,0),Quaternion.identity);
            this.posutar.transform.localScale = new Vector2(-homeScall.x,homeScall.y);
            break;
            case 3:
            this.posutar = Instantiate(posutarPrefud[ugokasu],
            new Vector3(Hozon.x,Hozon.y,0),Quaternion.identity);
            this.posutar.transform.localScale = new Vector2(homeScall.x,-homeScall.y);
            break;
            case 4:
            this.obje1 = Instantiate(hsPrefud,new Vector3(20,1.9F),Quaternion.identity);
            this.obje2 = Instantiate(hsPrefud,new Vector3(40,1.9F),Quaternion.identity);
            this.obje3 = Instantiate(hsPrefud,new Vector3(60,1.9F),Quaternion.identity);
            break;
            case 5:
            this.obje1 = Instantiate(hsPrefud,new Vector3(20,1.9F),Quaternion.identity);
            this.obje2 = Instantiate(hsPrefud,new Vector3(40,1.9F),Quaternion.identity);
            this.obje3 = Instantiate(BGPrefud,new Vector3(60,1.9F),Quaternion.identity);
            break;
        }                
    }

    // Update is called once per frame
    void Update()
    {
        float splayerScale = 0;

        // The axis value has the sign of the pressed arrow, so each step moves the way the sprite
        // now faces.
        float x = Input.GetAxis("Horizontal");

        if(Input.GetKey(KeyCode.RightArrow))
        {
            animator.SetBool("walkTrigger",true);
            splayerScale = 6;
            if(splayerScale != 0)
            {
                this.transform.localScale = new Vector2(splayerScale,6);
                Vector3 direction = new Vector3(x,0,0);
                transform.position +=  direction * moveSpeed * Time.deltaTime;
            }
        }
        else if(Input.GetKey(KeyCode.LeftArrow))
        {
            animator.SetBool("walkTrigger",true);
            splayerScale = -6;
            if(splayerScale != 0)
            {
                this.transform.localScale = new Vector2(splayerScale,6);
                Vector3 direction = new Vector3(x,0,0);
                transform.position +=  direction * moveSpeed * Time.deltaTime;
            }
        }
        else{
            animator.SetBool("walkTrigger",false);
        }

        // Fixed at 5 / 8 = 0.625, so the walk animation plays slower than its normal rate.
        animator.speed = moveSpeed / 8.0f;

        Vector2 playerZahyo = this.player.transform.position;
        // While count is 0, reaching the right edge advances regardless of dice. Branches are
        // tested in order and the first match wins.
        if(playerZahyo.x >= 70 && count < 1)
        {
           transform.position = new Vector3(-10,0.3F,0);
            if(this.obje)
        {
            Destroy(this.obje);
        }
        count ++;
        this.obje = Instantiate(ExitPrefud[count],
        new Vector3(3.0f,4.5f,0),Quaternion.identity);
        // The integer Range gives 1–5 for the next room.
        dice=Random.Range(1,6);
        ihen(dice);
        }
        else if(playerZahyo.x >= 70 && count < 9 && dice <= 1)
        {
           transform.position = new Vector3(-10,0.3F,0);
            if(this.obje)
        {
            Destroy(this.obje);
        }
        count ++;
        this.obje = Instantiate(ExitPrefud[count],
        new Vector3(3.0f,4.5f,0),Quaternion.identity);
        dice=Random.Range(1,6);
        ihen(dice);
        }
        else if(playerZahyo.x <= -29 && count < 9 && dice >= 2)
        {
         transform.position = new Vector3(-10,0.3F,0);
            if(this.obje)
        {
            Destroy(this.obje);
        }
        count ++;
        this.obje = Instantiate(ExitPrefud[count],
        new Vector3(3.0f,4.5f,0),Quaternion.identity);
        dice=Random.Range(1,6);
        ihen(dice);
        }
        else if(playerZahyo.x <= -35)
        {
            // This is checked after the count < 9 left-edge branches, so the wrap to x = 164
            // mainly happens once count has reached 9.
            transform.position = new Vector3(164,0.3F,0);
        }
        else if(playerZahyo.x >= 152 && playerZahyo.x <= 156)
        {
            SceneManager.LoadScene("ClearScene");
        }
        else if(playerZahyo.x >= 70 && count < 9 && dice >= 2)
        {
           transform.position = new Vector3(-10,0.3F,0);
            if(this.obje)
        {
            Destroy(this.obje);
        }
        // The wrong edge was reached: count restarts at 0 and dice is redrawn from 1–4 only, so
        // variation 5 cannot directly follow a reset.
        count = 0;
        this.obje = Instantiate(ExitPrefud[count],
        new Vector3(3.0f,4.5f,0),Quaternion.identity);
        dice=Random.Range(1,5);
        ihen(dice);
        }
        else if(playerZahyo.x <= -29 && count < 9 && dice <= 1)
        {
         transform.position = new Vector3(-10,0.3F,0);
        if(this.obje)
        {
            Destroy(this.obje);
        }
        // Unlike the other reset, this one keeps the current dice and does not call ihen, so the
        // room's spawned objects stay.
        count = 0;
        this.obje = Instantiate(ExitPrefud[count],
        new Vector3(3.0f,4.5f,0),Quaternion.identity);
        }
    }
}
