using UnityEngine;

public class stars : MonoBehaviour
{
    public GameObject[] Stars;
    public int levelNo;
    // Use this for initialization
    void Start()
    {
        // Activates the first N star objects, so the stored count must not exceed Stars.Length.
        for (int i = 0; i < StarsPref.getStars(levelNo); i++)
        {
            Stars[i].SetActive(true);
            Debug.Log("Stars");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
