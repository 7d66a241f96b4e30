// Stand-in for the iTween tween script (third-party): MoveTo and RotateTo move or turn an object
// evenly to the target over the given time, frame by frame.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from;
    Vector3 to;
    float time;
    float elapsed;
    bool rotate;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Tween(target, target.transform.position, position, time, false);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Tween(target, target.transform.rotation.eulerAngles, rotation, time, true);
    }

    static void Tween(GameObject target, Vector3 from, Vector3 to, float time, bool rotate)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = from;
        tween.to = to;
        tween.time = time;
        tween.rotate = rotate;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        Vector3 value = Vector3.Lerp(from, to, elapsed / time);
        if (rotate)
        {
            transform.rotation = Quaternion.Euler(value);
        }
        else
        {
            transform.position = value;
        }
        if (elapsed >= time)
        {
            Destroy(this);
        }
    }
}
