/*
 * Loads the AllData and AllDataFF text assets from Resources in Start and parses each with LitJson
 * into static fields. These stay null until this Start has run, then persist across scene loads.
 */
using UnityEngine;
using LitJson;

public class JsonDataHandler : MonoBehaviour {
public static string readerJsonData;
public static string readerJsonDataFF;
public static JsonData orderData;
public static JsonData orderDataFF;
 void Start () {
	TextAsset readerObject = Resources.Load("AllData", typeof(TextAsset)) as TextAsset;
	readerJsonData = readerObject.text.ToString();
	orderData = JsonMapper.ToObject(readerJsonData);  
	 
	TextAsset readerObjectFF = Resources.Load("AllDataFF", typeof(TextAsset)) as TextAsset;
	readerJsonDataFF = readerObjectFF.text.ToString();
	orderDataFF = JsonMapper.ToObject(readerJsonDataFF); 
 }
 
 void Awake()
 {
  
 }
	
	// Update is called once per frame
	void Update () {}
}
