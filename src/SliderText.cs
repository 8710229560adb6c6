/*
 * Writes a float to the Text with two decimals, so 0.5 shows as 0.50.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderText : MonoBehaviour
{
	public void SetText(float value)
	{
		GetComponent<Text>().text = value.ToString("f2");
	}
}
