/*
 * Keeps one persistent clock that polls a remote timestamp service and falls back to the device
 * clock. Awake keeps the first instance across scene loads and destroys any later copy. Start
 * launches GetTime, which reschedules itself every GetTimeCD seconds. Between fetches, Update
 * advances CurrentTime by frame time and retunes GetTimeCD from the connection type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System;
using Newtonsoft.Json;
public class TimeManager : MonoBehaviour
{
    public static TimeManager timeManager;
    public static DateTime CurrentTime;
    public static DateTime DefaultTime;

    public float GetTimeCD = 5;

    public string monthAndDay = "";

    private void Awake()
    {
        if (timeManager == null)
        {
            timeManager = this;
            DontDestroyOnLoad(gameObject);
        }
        else { Destroy(gameObject); }
    }
    // Use this for initialization
    void Start()
    {
        Debug.Log(DefaultTime);
        StartCoroutine(GetTime());
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        // With no connection neither branch runs, so GetTimeCD keeps its last value; carrier data
        // polls every 1 second and local network every 5.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                GetTimeCD = 1;
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                GetTimeCD = 5;
            }
        }

        // CurrentTime only ticks once it differs from DefaultTime; while both hold the same value
        // the clock stays frozen.
        if (CurrentTime != DefaultTime)
        {
            CurrentTime = CurrentTime.AddSeconds(Time.deltaTime);
        }

    }

    public IEnumerator GetTime(Action action = null)
    {
        UnityWebRequest www = new UnityWebRequest("http://api.m.taobao.com/rest/api3.do?api=mtop.common.getTimestamp");
        www.downloadHandler = new DownloadHandlerBuffer();
        www.timeout = 3;
        yield return www.SendWebRequest();
        try
        {
            if (www.isHttpError || www.isNetworkError)
            {
                CurrentTime = DateTime.Now;
                monthAndDay = DateTime.Now.Month + "_" + DateTime.Now.Day;
            }
            else
            {
                // The body is parsed twice: "data" holds a nested JSON object whose "t" field is
                // the timestamp. A missing key or a bad number throws into the catch below.
                var response = JsonConvert.DeserializeObject<Dictionary<string, object>>(www.downloadHandler.text)["data"].ToString();
                var response_t = JsonConvert.DeserializeObject<Dictionary<string, object>>(response)["t"].ToString();
                // Milliseconds since the Unix epoch, shown in the device's time zone.
                CurrentTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(double.Parse(response_t)).ToLocalTime();
                monthAndDay = CurrentTime.ToString();
                action?.Invoke();
            }
        }
        catch (Exception)
        {
            CurrentTime = DateTime.Now;
            monthAndDay = CurrentTime.ToString();
        }
        www.Dispose();
        www = null;
        // A call with a callback is a one-off refresh and ends here. The plain call from Start
        // loops by starting a fresh coroutine after each wait.
        if (action != null)
        {
            action = null;
            yield break;
        }
        yield return new WaitForSeconds(GetTimeCD);
        StartCoroutine(GetTime());
    }
}
