/*
 * Full-screen fade used for scene changes. f_Start raises the sprite's alpha at 1.44 per second,
 * about 0.7 s in all. At full opacity it sends the stored method name and parameter to the stored
 * object, then fades back out and deactivates itself. All state is static, so only one fade runs
 * at a time, and a new f_Start replaces the pending callback and restarts at alpha 0.
 */
using UnityEngine;

public class C_Fader : MonoBehaviour
{
    public SpriteRenderer m_spRen;

    private static GameObject m_objThis = null;

    private static GameObject m_objParent;
    private static string m_methodCallback;
    public static object m_param;
    private static bool m_isOn;
    private static float m_step;

    public void f_Init()
    {
        // Must run before f_Start, which activates this registered object.
        m_objThis = gameObject;
    }

    private void Update()
    {
        if (m_isOn)
        {
            m_step += Time.deltaTime * 1.44f;

            if (m_step > 1)
            {
                m_step = 1;
            }
            m_spRen.color = new Color(m_spRen.color.r, m_spRen.color.g, m_spRen.color.b, m_step);
            if (m_step == 1)
            {
                m_objParent.SendMessage(m_methodCallback, m_param);
                m_isOn = false;
            }
        }
        else
        {
            m_step -= Time.deltaTime * 1.44f;
            if (m_step < 0)
            {
                m_step = 0;
            }

            m_spRen.color = new Color(m_spRen.color.r, m_spRen.color.g, m_spRen.color.b, m_step);
            if (m_step == 0)
            {
                gameObject.SetActive(false);
            }
        }
    }

    public static void f_Start(GameObject _objParent, string _methodCallback, object _param)
    {
        m_param = _param;

        m_objParent = _objParent;

        m_methodCallback = _methodCallback;

        m_objThis.SetActive(true);

        m_step = 0;

        m_isOn = true;
    }
}
