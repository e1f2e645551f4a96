/*
 * On Start, builds one TestData with Haha 12, Hihi 13 and Hoho 4, serializes the list to CSV text
 * without line numbers, and writes it through TextFileHandler to Resources/Text/Test.txt.
 */
using UnityEngine;
using System.Collections.Generic;
using Csv;
using Csv.Serialization;

public class TestPropertyInfo : MonoBehaviour
{
	// Use this for initialization
	void Start () 
    {
        this.Test();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void Test()
    {
        CsvSerializer<TestData> serializer = new CsvSerializer<TestData>();
        serializer.UseLineNumbers = false;
        List<TestData> testDataList = new List<TestData>();
        TestData tempData = new TestData();
        tempData.Haha = 12;
        tempData.Hihi = 13.0f;
        tempData.Hoho = 4.0f;
        testDataList.Add(tempData);
        string tempString = serializer.Serialize(testDataList);
        TextFileHandler.Instance.Write(tempString, "Resources/Text/Test.txt");
        
    }
}
