/*
 * Plays a two-part logo intro and then loads the soma scene. The coroutine first fills the logo
 * image from empty to full over two seconds. After a pause it hides the logo and eases the other
 * transform's z rotation from 0 towards -45 degrees before switching scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LogoAnimate : MonoBehaviour {
    public RectTransform tran;
    public Image logotran;
    public GameObject logocontainer;
	// Use this for initialization
	void Start () {
        this.StartCoroutine(this.PlayAnimate());
	}

    IEnumerator PlayAnimate()
    {
        logocontainer.SetActive(true);
        logotran.fillAmount = 0;
        float t = 0, ct = 2f;

        yield return new WaitForSeconds(0.4f);
        while (t<ct)
        {
            t += Time.deltaTime;
            if (t > ct)
            {
                t = ct;
            }
            logotran.fillAmount = t / ct;
            yield return null;
        }

        yield return new WaitForSeconds(2);
        logocontainer.SetActive(false);
        
        float a = 45;

        tran.eulerAngles = new Vector3(0, 0, -45 + a);
        yield return new WaitForSeconds(0.4f);
        while (a>0)
        {
            // Each frame keeps 90% of the remaining angle, 45, 40.5, 36.45 and so on; snapping
            // below 0.01 ends the loop.
            a = Mathf.Lerp(a, 0, 0.1f);
            if (a < 0.01f)
            {
                a = 0;
            }
            tran.eulerAngles = new Vector3(0, 0, -45 + a);
            yield return null;
        }
        yield return new WaitForSeconds(0.6f);
        SceneManager.LoadScene("soma");
    }
}
