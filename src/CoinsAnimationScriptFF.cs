/*
 * Shows and plays one coin animation two seconds after runAnimationOfCoins is called, using the
 * clip that has the GameObject's own name.
 */
using UnityEngine;

public class CoinsAnimationScriptFF : MonoBehaviour
{
    public CoinsAnimationManagerFF coinsAnimationManagerff;
    public GameObject coinsBar;
	// Use this for initialization
	void Start ()
    {
	
	}

    public void runAnimationOfCoins()
    {
        Invoke("StartCoinsAnimation", 2);
    }

    public void runCoinsBarAnimation()
    {
      
    }

    void StartCoinsAnimation()
    {
        transform.gameObject.SetActive(true);
        Animation animation = transform.GetComponent<Animation>();
        // Indexing by transform.name needs a clip of exactly that name on the Animation.
        string runAnimation = animation[transform.name].name;
        animation.Play(runAnimation);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
