using UnityEngine;

///<summary>
/// Controls the Bg
///</summary>

public class C_ScrollBg : MonoBehaviour {
    //Data
    [SerializeField]
    private SpriteRenderer mh_objBgSprRnd;      //parent spriteRenderer
    [SerializeField]
    private Transform mh_objBgTrans;      //parent transform

    [SerializeField]
    private float m_tileSize;            //size of the background width

    [SerializeField]
    private C_Enums.Direction me_direction; //Direction in a enum
    [SerializeField]
    private float m_speed;              //Value of the speed

    [SerializeField]
    private bool m_isLocal;

    private int m_movingDirection;   //Value of the direction
    private Vector3 m_scrollDirection;  //Vector of direction
    /// <summary>
    /// The background is brought back to this local origin on every reset.
    /// </summary>
    private Vector3 m_zeroPosition = Vector3.zero;

    //Methods

    /// <summary>
    /// Resets the level.
    /// </summary>
    public void f_ResetLevel()
    {
        // This moves this object, while Update moves mh_objBgTrans; they are only the same when
        // that field points at this transform.
        transform.localPosition = m_zeroPosition;
    }

    /// <summary>
    /// Starts the level.
    /// </summary>
    public void f_StartLevel()
    {
        f_ResetLevel();
        
        // Scrolling always starts forward; f_SetDirection can set -1 to reverse or 0 to stop.
        m_movingDirection = 1;
        switch (me_direction)
        {
            case C_Enums.Direction.down:
                m_scrollDirection = Vector3.down;
                break;
            case C_Enums.Direction.left:
                m_scrollDirection = Vector3.left;
                break;
            case C_Enums.Direction.right:
                m_scrollDirection = Vector3.right;
                break;
            case C_Enums.Direction.up:
                m_scrollDirection = Vector3.up;
                break;
        }
    }

    /// <summary>
    /// Sets the direction.
    /// </summary>
    /// <param name="_dir">Dir.</param>
    public void f_SetDirection(int _dir)
    {
        m_movingDirection = _dir;
    }

    /// <summary>
    /// Gets the direction.
    /// </summary>
    /// <returns>The direction.</returns>
    public int f_GetDirection()
    {
        return m_movingDirection;
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
    private void Update()
    {
        if (!m_isLocal)
        {
            // Here the wrap checks use world x; the local branch below uses the same checks on
            // local x.
            switch (m_movingDirection)
            {
                case -1:

                    //Reset the bgPosition; moving left (right reversed), it wraps at zero back to one tile
                    if (m_scrollDirection == Vector3.right ? mh_objBgTrans.position.x <= 0 : mh_objBgTrans.position.x >= 0)
                        mh_objBgTrans.position = new Vector3(m_scrollDirection == Vector3.right ? m_tileSize : -m_tileSize, mh_objBgTrans.position.y, mh_objBgTrans.position.z);

                    //Do the right
                    mh_objBgTrans.Translate(-m_scrollDirection * m_speed * Time.deltaTime);

                    break;

                case 0:
                    break;

                case 1:

                    //Reset the bgPosition
                    if (m_scrollDirection == Vector3.left)
                    {
                        //Left
                        if (mh_objBgTrans.position.x <= -m_tileSize)
                            mh_objBgTrans.position = new Vector3(0, mh_objBgTrans.position.y, mh_objBgTrans.position.z);
                    }
                    else if (m_scrollDirection == Vector3.right)
                    {
                        //Right
                        if (mh_objBgTrans.position.x >= m_tileSize)
                            mh_objBgTrans.position = new Vector3(0, mh_objBgTrans.position.y, mh_objBgTrans.position.z);
                        else if (mh_objBgTrans.position.x <= 0)
                            mh_objBgTrans.position = new Vector3(m_tileSize, mh_objBgTrans.position.y, mh_objBgTrans.position.z);
                    }

                    //Do the right
                    mh_objBgTrans.Translate(m_scrollDirection * m_speed * Time.deltaTime);
                    break;
            }
        }
        else if (m_isLocal == true)
        {//IsLocal
            switch (m_movingDirection)
            {
                case -1:

                    //Reset the bgPosition; moving left (right reversed), it wraps at zero back to one tile
                    if (m_scrollDirection == Vector3.right ? mh_objBgTrans.localPosition.x <= 0 : mh_objBgTrans.localPosition.x >= 0)
                        mh_objBgTrans.localPosition = new Vector3(m_scrollDirection == Vector3.right ? m_tileSize : -m_tileSize, mh_objBgTrans.localPosition.y, mh_objBgTrans.localPosition.z);

                    //Do the right
                    mh_objBgTrans.Translate(-m_scrollDirection * m_speed * Time.deltaTime);

                    break;

                case 0:
                    break;

                case 1:

                    //Reset the bgPosition
                    if (m_scrollDirection == Vector3.left)
                    {
                        //Left
                        if (mh_objBgTrans.localPosition.x <= -m_tileSize)
                            mh_objBgTrans.localPosition = new Vector3(0, mh_objBgTrans.localPosition.y, mh_objBgTrans.localPosition.z);
                    }
                    else if (m_scrollDirection == Vector3.right)
                    {
                        //Right
                        if (mh_objBgTrans.localPosition.x >= m_tileSize)
                            mh_objBgTrans.localPosition = new Vector3(0, mh_objBgTrans.localPosition.y, mh_objBgTrans.localPosition.z);
                    }

                    //Do the right
                    mh_objBgTrans.Translate(m_scrollDirection * m_speed * Time.deltaTime);
                    break;
            }
        }
    }
}
