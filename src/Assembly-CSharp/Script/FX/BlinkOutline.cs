/*
 * Adds a highlight material after the renderer's existing materials and pulses its _Alpha for two
 * seconds, then puts the saved array back. Start must run before Update, which reads timeStart and
 * oldMats.
 */
using UnityEngine;

[System.Serializable]
public class BlinkOutline : MonoBehaviour
{
  public float animPerCent;
  public float timeStart;
  public float timeDuration;
  public Material outlineMat;
  public Material[] oldMats;    

  public virtual void Start()
  {
   animPerCent = 0;
   timeStart = Time.time;
   timeDuration = 2;
   outlineMat = Resources.Load("Materials/highlight_none") as Material;
   oldMats = renderer.materials;

   Material[] newMats = new Material[oldMats.Length + 1];
   for(var i = 0; i < oldMats.Length; i++)
      newMats[i] = oldMats[i];
   newMats[oldMats.Length] = outlineMat;

   renderer.materials = newMats;
  }

  public virtual void Update()
  {
    if(Time.time - timeStart >= timeDuration)
      renderer.materials = oldMats;
    else
    {
      animPerCent = (Time.time - timeStart) / timeDuration;
      // Gives one sine cycle over the duration, with alpha about -0.17 at the start and 0.5 at the
      // midpoint.
      outlineMat.SetFloat("_Alpha", (Mathf.Sin((animPerCent) * 6.28f - 1.57f) + 0.5f) / 3);
    }
  }

}
