using UnityEngine;

public class starcheck : MonoBehaviour
{
    public GameObject[] stars;
    public int levelNum;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("lvlstar" + levelNum));
        int savedStars = PlayerPrefs.GetInt("lvlstar" + levelNum);
        // Turns on the first N stars, where N is the saved count for levelNum. A missing key gives
        // none, and N is capped at stars.Length.
        for(int i=0, j=savedStars; j>0 && i<stars.Length; i++,j--)
        {
            stars[i].SetActive(true);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
