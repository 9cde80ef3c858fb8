using UnityEngine;
using UnityEngine.SceneManagement;

public class Level : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Takes a build index, not a scene name.
    /// </summary>
    public void carregarLevel(int Level){
        SceneManager.LoadScene(Level);
    }
}
