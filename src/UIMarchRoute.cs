/*
 * Draws a march route between two world positions as a tiled road sprite with a marker that moves
 * along it. InitTransform sizes, places and rotates the road and picks the marker sprite by
 * direction. InitProgress sets the timing from begin, end and now values. Tick then measures
 * elapsed time on the local clock until the march is over. Progress is elapsed divided by total,
 * clamped to 0..1, and becomes the marker's local y along the road. Reset clears ids and timing so
 * the object can be reused, and IsEqual matches it to a role and action.
 */
using UnityEngine;

public class UIMarchRoute : MonoBehaviour
{
    public tk2dTiledSprite m_Roal = null;
    public tk2dSprite m_ProgressSign = null;

    /// <summary>
    /// The road is inset by these distances at the start and at the destination.
    /// </summary>
    private float m_StartOffset = 30.0f;
    private float m_ArriveOffset = 30.0f;
    private float m_TotalTime = 0.0f;
    private float m_PassedTime = 0.0f;

    private System.DateTime m_EndTime;
    private System.DateTime m_BeginTime;

    private float m_Value;
    private bool m_IsOver;

    private ulong m_RoleId = 0;
    private uint m_ActionId = 0;

    public bool IsOver()
    {
        return m_IsOver;
    }

    public void Reset()
    {
        m_RoleId = 0;
        m_ActionId = 0;
        m_EndTime = System.DateTime.Now;
        m_BeginTime = System.DateTime.Now;
        m_PassedTime = 0.0f;
        m_Value = 0.0f;
        m_IsOver = false;
    }

    public bool IsEqual(ulong targetroleid, uint targetactionid)
    {
        if (m_RoleId == targetroleid && m_ActionId == targetactionid)
        {
            return true;
        }
        return false;
    }

    public void InitSprites(string roadSprite)
    {
        if (m_Roal != null)
        {
            m_Roal.SetSprite(roadSprite);
        }
    }

    public void InitTransform(ulong roleid, uint actionid, Vector3 frompos, Vector3 topos)
    {
        m_RoleId = roleid;
        m_ActionId = actionid;
        Vector3 direction = topos - frompos;

        float distance = Vector3.Magnitude(direction);
        Vector2 pixelSize = m_Roal.dimensions;
        // The road length is the full distance minus both insets. For example, a distance of 200
        // gives 200 - 30 - 30 = 140.
        pixelSize.y = distance - m_StartOffset - m_ArriveOffset;
        m_Roal.dimensions = pixelSize;

        // The object starts m_StartOffset along the line with its up axis along the route, so the
        // marker's local y runs toward the destination.
        this.gameObject.transform.position = Vector3.MoveTowards(frompos, topos, m_StartOffset);
        float angle = Vector3.Angle(frompos, topos);
        this.gameObject.transform.up = direction;

        // The marker is put back at the road start with identity world rotation, so it stays
        // upright at any route angle.
        m_ProgressSign.gameObject.transform.localPosition = new Vector3(0, 0, 0);
        m_ProgressSign.gameObject.transform.rotation = Quaternion.identity;

        DirectionType dirType = GetDirectionType(direction);
        bool isFlipX = false;
        string sprite = GetDirectionProgressSign(dirType, out isFlipX);
        m_ProgressSign.FlipX = isFlipX;

        m_ProgressSign.SetSprite(sprite);
    }

    /// <summary>
    /// Times are in seconds: total = end - begin and elapsed = now - begin. m_BeginTime is then set
    /// that many seconds before the local clock so Tick can measure locally. For example, begin
    /// 100, end 160 and now 130 give total 60, elapsed 30 and progress 0.5.
    /// </summary>
    public void InitProgress(long beginTime, long endTime, long nowTime)
    {
        m_TotalTime = endTime - beginTime;
        m_PassedTime = nowTime - beginTime;
        long leftTime = nowTime - beginTime;
        m_BeginTime = System.DateTime.Now.AddSeconds(-leftTime);
        m_IsOver = false;

        UpdateProgress();
    }

    public void Tick(float timeDelta)
    {
        if (!m_IsOver)
        {
            System.TimeSpan span = System.DateTime.Now - m_BeginTime;
            m_PassedTime = (float)span.TotalSeconds;
            UpdateProgress();
        }
    }

    public void SetRoadVisible(bool visible)
    {
        m_Roal.gameObject.SetActive(visible);
    }

    private void UpdateProgress()
    {
        float value = 0.0f;
        // With a zero total, progress stays 0 and the march is marked over once elapsed is not
        // negative.
        if (m_TotalTime != 0)
        {
            value = m_PassedTime / m_TotalTime;
        }
        SetProgressValue(value);
        if (m_PassedTime >= m_TotalTime)
        {
            m_IsOver = true;
        }
    }

    /// <summary>
    /// Takes the remaining seconds: elapsed = total - sec, and the local begin time is shifted to
    /// match. For example, total 60 and sec 20 give elapsed 40.
    /// </summary>
    public void UpdateTime(long sec)
    {
        m_PassedTime = m_TotalTime - sec;
        m_BeginTime = System.DateTime.Now.AddSeconds(-m_PassedTime);
        UpdateProgress();
    }

    private string GetDirectionProgressSign(DirectionType dir, out bool isFlipX)
    {
        Config.WorldMarchRouteInfo configInfo = Common.Singleton<Config.ConfigManager>.Instance.MarchRouteConfig.GetInfo();
        string sprite = string.Empty;
        isFlipX = false;
        // Left-facing directions reuse the right-facing sprites with FlipX set, so only five
        // sprites are read from configuration.
        switch(dir)
        {
            case DirectionType.Left:
                {
                    sprite = configInfo.WaySignRight;
                    isFlipX = true;
                }
                break;
            case DirectionType.Right:
                {
                    sprite = configInfo.WaySignRight;
                }
                break;
            case DirectionType.Top:
                {
                    sprite = configInfo.WaySignTop;
                }
                break;
            case DirectionType.TopRight:
                {
                    sprite = configInfo.WaySignTopRight;
                }
                break;
            case DirectionType.TopLeft:
                {
                    sprite = configInfo.WaySignTopRight;
                    isFlipX = true;
                }
                break;
            case DirectionType.BottomRight:
                {
                    sprite = configInfo.WaySignBottomRight;
                }
                break;
            case DirectionType.BottomLeft:
                {
                    isFlipX = true;
                    sprite = configInfo.WaySignBottomRight;
                }
                break;
            case DirectionType.Bottom:
                {
                    sprite = configInfo.WaySignBottom;
                }
                break;
        }
        return sprite;

    }

    private DirectionType GetDirectionType(Vector3 direction)
    {
        DirectionType dirType = DirectionType.Bottom;

        // Vector3.Angle gives 0..180 measured from +x, and negating it when y < 0 makes it signed
        // in -180..180. That range is split into eight 45-degree sectors. For example, (1, 1)
        // gives 45, which is TopRight, and (0, -1) gives -90, which is Bottom. A boundary value
        // takes the first matching branch, so exactly 22.5 is Right.
        float angle = Vector3.Angle(direction, Vector3.right);
        if(direction.y < 0)
        {
            angle = -angle;
        }

        if((0.0f <= angle && angle <= 22.5f) || (-22.5f <= angle && angle <= 0.0f))
        {
            dirType = DirectionType.Right;
        }
        else if( 22.5f <= angle && angle <= 67.5f)
        {
            dirType = DirectionType.TopRight;
        }
        else if(67.5f <= angle && angle <= 112.5f)
        {
            dirType = DirectionType.Top;
        }
        else if(112.5f <= angle && angle <= 157.5f)
        {
            dirType = DirectionType.TopLeft;
        }
        else if((157.5f <= angle && angle <= 180.0f) || (-180.0f <= angle && angle <= -157.5f))
        {
            dirType = DirectionType.Left;
        }
        else if(-157.5f <= angle && angle <= -112.5f)
        {
            dirType = DirectionType.BottomLeft;
        }
        else if(-112.5f <= angle && angle <= -67.5f)
        {
            dirType = DirectionType.Bottom;
        }
        else if(-67.5f <= angle && angle <= -22.5f)
        {
            dirType = DirectionType.BottomRight;
        }
        Debug.Log("(" + direction.x + ", " + direction.y + ") " + angle + " --" + dirType);
        return dirType;
    }

    private void SetCollectResProgress(float res)
    {
     
    }

    private void SetProgressValue(float value)
    {
        // Places the marker at that fraction of the road height. For example, a height of 140 at
        // 0.5 puts it at y 70.
        value = Mathf.Clamp01(value);
        m_Value = value;
        float height = m_Roal.dimensions.y;
        float deltaHeight = height * value;
        Vector3 localPos = m_ProgressSign.transform.localPosition;
        localPos.y = deltaHeight;
        m_ProgressSign.transform.localPosition = localPos;
    }

}
