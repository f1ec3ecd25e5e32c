/*
 * Runs a loading screen: an animated "LOADING" label plus a percentage and a fill bar while a
 * scene loads in the background, with a short hold at the end before the scene switches. Update
 * steps the dots every eight frames, and start_loading or start_loading_loaded starts the load
 * coroutine. The loaded flag is set once activation is allowed; it changes the label text and lets
 * onlick_next_pressed take effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class loading_text : MonoBehaviour
{

    public Text loading_string;
    int changer=0;
    int looper=0;
    public GameObject[] objs;
    public Text percentage_loaded;
    bool loaded=false;
    public Image loading_bar;
    bool next_pressed=false;
    int counter=0;
    void Start ()
    {

    }
    void OnEnable()
    {
        // Cleared on each enable so the dot animation runs again and the next button does nothing
        // until a new load finishes; the listed objects are hidden at the same time.
        loaded=false;
        
        if(objs.Length>0)
        {
            foreach(GameObject obj in objs)
            {
                if(obj!=null)
                    obj.SetActive(false);
            }
        }
    }

    void Update()
    {
            looper++;
            if(looper>=8)
            {
                looper=0;
                changer++;
                assign_string();
            }
    }
	public void start_loading(string scene_name)
    {
		
        StartCoroutine(AsynchronousLoad(scene_name));
    }

    public void start_loading_loaded()
    {
		
        string scene_name =  SceneManager.GetActiveScene().name;
        StartCoroutine(AsynchronousLoad(scene_name));
    }

    /// <summary>
    /// Activation is held back, so Unity's reported progress stops at 0.9 until it is allowed; the
    /// 0.9 branch then waits 15 passes of this loop, one per frame, showing 99% before letting the
    /// scene switch.
    /// </summary>
    IEnumerator AsynchronousLoad(string scene)
    {
    
        yield return null;
        AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
        ao.allowSceneActivation = false;
        while (!ao.isDone && !loaded)
        {
            // [0, 0.9] > [0, 1]
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            loading_bar.fillAmount=ao.progress;
            // The text uses the rescaled value, so ao.progress 0.45 gives 0.5 and "50%", while the
            // bar above takes the raw progress.
            int percentage=(int)(progress*100f);
                if(ao.progress == 0.9f)
                {
                    if(counter>=15)
                    {
                        loaded=true;
                        percentage_loaded.text="Done";
                        
                        loading_bar.fillAmount=1;
                        ao.allowSceneActivation = true;
                    }
                    else
                    {
                        loading_bar.fillAmount=0.98f;
                        counter++;
                        percentage_loaded.text="99%";
                    }
                }
                else
                {
                    percentage_loaded.text=percentage.ToString()+"%";
                }
            
            yield return null;
        }
    }

    public void onlick_next_pressed()
    {
        if(loaded)
        next_pressed=true;
    }

    public void assign_string()
    {
        if(!loaded)
        {

            
            if(changer%3==0)
                loading_string.text="LOADING ...";
            else if(changer%3==1)
                loading_string.text="LOADING .";
            else
                loading_string.text="LOADING ..";
        }
        else
        {
            loading_string.text="Wait! Loading Completed";
        }
        
    }
}
