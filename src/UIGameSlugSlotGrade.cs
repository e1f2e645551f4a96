/*
 * Shows a grade by switching on the first N of a serialized set of objects and hiding the rest.
 */
using UnityEngine;

public class UIGameSlugSlotGrade : MonoBehaviour {

    public int Grade { get; set; }

    [SerializeField]
    private GameObject[] _grades;

    public void Init(int grade)
    {
		Grade = grade;
		// A grade at or above the array length is stored but leaves the display unchanged. With 5
		// objects, grade 3 shows the first three, while grade 5 changes nothing.
		if (grade >= _grades.Length)
		{
			return;
		}

        Hide();

        if (grade < _grades.Length)
        {
            for (int i = 0; i < grade; ++i)
            {
                if (_grades[i] != null)
                {
                    _grades[i].SetActive(true);
                }
            }
        }
    }


    public void Hide()
    {
        for (int i = 0; i < _grades.Length; ++i)
        {
            if (_grades[i] != null)
            {
                _grades[i].SetActive(false);
            }
        }
    }
}
