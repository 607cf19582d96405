/*
 * Removes a water splash after timeCount milliseconds. A System.Timers.Timer sets timesUp from a
 * pool thread, and the next Update disposes the timer, destroys the object and decrements
 * Level_1_Manager.SplinAmount.
 */
using UnityEngine;
using System.Timers;

public class waterSplinDestroy : MonoBehaviour {

    Timer OnCreate;
    private bool timesUp;
    public int timeCount = 3000;
	// Use this for initialization
	void Start () {
        OnCreate = new Timer(timeCount);
        OnCreate.Elapsed += TimesDestroy;
        OnCreate.Start();
	}
	
	// Update is called once per frame
	void Update () {
        // Destroy is called here on the main thread, not inside the timer callback.
        if (timesUp)
        {
            OnCreate.Dispose();
            Destroy(gameObject);
            Level_1_Manager.SplinAmount--;
        }
	}

    void TimesDestroy(System.Object source, ElapsedEventArgs e)
    {
        timesUp = true;
    }
}
