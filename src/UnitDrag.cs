/*
 * Moves and zooms a map widget in response to drag deltas and two-finger pinches. Init turns
 * dragging on, rotates the widget to match the screen orientation, records its starting local
 * position and then centers it, routes the caption widget's back button to Reset, and applies the
 * default scale. Update re-applies the rotation when the orientation changes and tracks pinches:
 * the first two-finger frame stores a baseline finger distance and map scale, and later frames
 * scale from that baseline. OnDrag shifts the widget and SetPos pulls it back so its collider
 * keeps the screen covered. Scale values pass through CalcScale and CalcLimitScale, which keep
 * them between the configured minimum and maximum and can also raise the minimum so the background
 * fills the screen.
 */
using UnityEngine;

/// <summary>
/// マップドラッグ用Widget
/// </summary>
public class UnitDrag : DWLib.CMNBehaviour
{
    [DisplayNameAttribute("マップ操作オブジェクト")]
    [UnityEngine.SerializeField]
    GameObject m_ObjCtrlMap;

    [DisplayNameAttribute("スケール最小")]
    [UnityEngine.SerializeField]
    float m_LimmitMinScale = 0.7f;

    [DisplayNameAttribute("スケール最大")]
    [UnityEngine.SerializeField]
    float m_LimmitMaxScale = 2.0f;

    [DisplayNameAttribute("defaultスケール")]
    [UnityEngine.SerializeField]
    float m_DefaultScale = 1.0f;

    [DisplayNameAttribute("最小スケールを画面サイズ以下にはしない")]
    [UnityEngine.SerializeField]
    bool m_FitMinimumScaleEnable;

    [DisplayNameAttribute("背景テクスチャ")]
    [UnityEngine.SerializeField]
    UITexture m_BGTexture;

    Vector2 m_MovingScalePosition = Vector2.zero;
    /// <summary>
    /// Finger distance when the current pinch began; later frames divide by it to get the zoom
    /// ratio.
    /// </summary>
    float m_preDist;
    /// <summary>
    /// Map scale when the pinch began. Each frame multiplies this baseline by the ratio instead of
    /// the current scale, so zoom does not compound from frame to frame.
    /// </summary>
    Vector2 m_preMapScale;
    /// <summary>
    /// True while a two-finger gesture is in progress; cleared on any frame that does not have
    /// exactly two touches.
    /// </summary>
    bool m_prePinch;
    bool preDragging;
    /// <summary>
    /// Gates Update, OnDrag and Reset. Init sets it and Reset clears it, so after Reset all three
    /// do nothing until Init runs again.
    /// </summary>
    bool m_DragEnable;
    bool m_PinchEnable = true;
    /// <summary>
    /// Local position from before Init centered the widget; Reset puts it back.
    /// </summary>
    Vector3 m_InitPos = Vector3.zero;
    ScreenOrientation m_Orientation = ScreenOrientation.Landscape;

    void Start()
    {
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        m_DragEnable = true;
        // Rotate first and then record the orientation, so the next Update does not see a change
        // and rotate again.
        ChangeScreenOrientation();
        m_Orientation = Screen.orientation;
        m_InitPos = transform.localPosition;
        transform.localPosition = new Vector3(0f, 0f, 0f);
        CaptionWidget widget = WidgetEngine.GetWidget<CaptionWidget>();
        if (widget != null)
        {
            widget.FuncButtonBack = Reset;
        }
        // GetDefaultScale gives a normalized 0..1 value that CalcScale maps back. With min 0.7,
        // max 2.0 and default 1.0: (1.0-0.7)/1.3 ≈ 0.2308, then 0.7 + 1.3*0.2308 = 1.0.
        SetScale(GetDefaultScale());
        SetPos();
    }

    void Update()
    {
        if (!m_DragEnable)
        {
            return;
        }
        if (m_Orientation != Screen.orientation)
        {
            ChangeScreenOrientation();
            m_Orientation = Screen.orientation;
        }
        // Only exactly two touches count as a pinch; one or three touches end it.
        if (Input.touchCount == 2 && m_PinchEnable)
        {
            float fingerDist = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
            if (!m_prePinch)
            {
                // The first frame of a pinch only captures the baseline and does not change the
                // scale.
                m_preDist = fingerDist;
                m_prePinch = true;
                m_preMapScale = GetScale();
            }
            else
            {
                // Ratio to the starting distance. For example, fingers that start 200 apart and
                // are now 300 apart give 1.5, and a baseline scale of 1.0 becomes 1.5 before
                // limits are applied.
                float scale = fingerDist / m_preDist;
                SetPinch(scale);
                m_prePinch = true;
            }
        }
        else
        {
            // Clearing this state makes the next two-finger touch start a fresh baseline.
            m_prePinch = false;
            m_preDist = 0f;
        }
    }

    /// <summary>
    /// リンクプレハブ情報を受け取ったとき
    /// </summary>
    public void ReceiveLinkPrefab(LinkPrefab.SendParam param)
    {
    }

    public void SetData()
    {
    }

    /// <summary>
    /// スライドのリセット
    /// </summary>
    public void Reset()
    {
        if (!m_DragEnable)
        {
            return;
        }
        m_DragEnable = false;
        // Clears the rotation that ChangeScreenOrientation applied.
        transform.eulerAngles = new Vector3(0f, 0f, 0f);
        transform.localPosition = m_InitPos;
        SetScale(GetDefaultScale());
        SetPos();
    }

    /// <summary>
    /// スケールの設定をします。
    /// </summary>
    public void SetScale(float value)
    {
        if (m_ObjCtrlMap == null)
        {
            return;
        }
        // The value is normalized: 0 gives the minimum scale and 1 gives the maximum.
        float scale = CalcScale(value);
        Vector2 position = GetPosition();
        position = new Vector2(position.x * (1f / m_ObjCtrlMap.transform.localScale.x), position.y * (1f / m_ObjCtrlMap.transform.localScale.y));
        // Applies the same scale to both axes.
        m_ObjCtrlMap.transform.localScale = new Vector2(scale, scale);
    }

    /// <summary>
    /// マップスライド位置計算
    /// </summary>
    public Vector2 CalcLimitPos(Vector2 pos)
    {
        if (m_ObjCtrlMap == null)
        {
            return pos;
        }
        if (m_BGTexture == null)
        {
            return pos;
        }
        UIRoot uiRoot = DWLib.SceneBase.Instance.m_UIRoot;
        float mapScale = m_ObjCtrlMap.transform.localScale.x;
        // Half the UI size expressed in map-local units. For example, a minimumWidth of 1136 at
        // map scale 2 gives 284. The position is kept in [half, texture size - half]. The lower
        // bound is checked last, so it wins when the texture is smaller than the visible area.
        float halfWidth = uiRoot.minimumWidth / 2 * (1f / mapScale);
        float halfHeight = uiRoot.activeHeight / 2 * (1f / mapScale);
        if (pos.x > m_BGTexture.width - halfWidth)
        {
            pos.x = m_BGTexture.width - halfWidth;
        }
        if (pos.y > m_BGTexture.height - halfHeight)
        {
            pos.y = m_BGTexture.height - halfHeight;
        }
        if (pos.x < halfWidth)
        {
            pos.x = halfWidth;
        }
        if (pos.y < halfHeight)
        {
            pos.y = halfHeight;
        }
        return pos;
    }

    /// <summary>
    /// マップポジションの取得
    /// </summary>
    public Vector2 GetPosition()
    {
        return Vector2.zero;
    }

    /// <summary>
    /// valueから使用するスケールを計算する
    /// </summary>
    public float CalcScale(float value)
    {
        if (m_ObjCtrlMap == null)
        {
            return GetDefaultScale();
        }
        // Linear interpolation between the limits. Values outside 0..1 extrapolate and are then
        // clamped.
        float scale = m_LimmitMinScale + (m_LimmitMaxScale - m_LimmitMinScale) * value;
        return CalcLimitScale(scale);
    }

    /// <summary>
    /// 制限付きのスケールを計算
    /// </summary>
    public float CalcLimitScale(float scale)
    {
        // The fit-to-screen minimum is applied first and the max clamp last, so the maximum wins
        // if the fit minimum exceeds it.
        if (m_FitMinimumScaleEnable)
        {
            float minimumScale = GetMinimumScale();
            if (scale < minimumScale)
            {
                scale = minimumScale;
            }
        }
        if (scale < m_LimmitMinScale)
        {
            scale = m_LimmitMinScale;
        }
        if (scale > m_LimmitMaxScale)
        {
            scale = m_LimmitMaxScale;
        }
        return scale;
    }

    /// <summary>
    /// マップ最小スケール計算
    /// </summary>
    public float GetMinimumScale()
    {
        // Takes the largest of the configured minimum and the screen/texture ratio on each axis,
        // so the scaled texture covers the UI. For example, a width of 1136 over a texture 1024
        // wide needs at least ≈1.109.
        float minimumScale = m_LimmitMinScale;
        if (m_BGTexture == null)
        {
            return minimumScale;
        }
        UIRoot uiRoot = DWLib.SceneBase.Instance.m_UIRoot;
        if (minimumScale < uiRoot.minimumWidth / (float)m_BGTexture.width)
        {
            minimumScale = uiRoot.minimumWidth / (float)m_BGTexture.width;
        }
        if (minimumScale < uiRoot.activeHeight / (float)m_BGTexture.height)
        {
            minimumScale = uiRoot.activeHeight / (float)m_BGTexture.height;
        }
        return minimumScale;
    }

    /// <summary>
    /// 現在のスケールの取得
    /// </summary>
    public Vector2 GetScale()
    {
        if (m_ObjCtrlMap != null)
        {
            return m_ObjCtrlMap.transform.localScale;
        }
        // Fallback when no map object is assigned.
        return Vector2.one;
    }

    /// <summary>
    /// デフォルトスケールの取得
    /// </summary>
    public float GetDefaultScale()
    {
        return (m_DefaultScale - m_LimmitMinScale) / (m_LimmitMaxScale - m_LimmitMinScale);
    }

    /// <summary>
    /// ピンチ設定
    /// </summary>
    public void SetPinchEnable(bool enable)
    {
        m_PinchEnable = enable;
    }

    /// <summary>
    /// ピンチの取得
    /// </summary>
    public bool IsPinch()
    {
        return m_PinchEnable;
    }

    /// <summary>
    /// マップポジションの設定
    /// </summary>
    public void SetPosition(Vector2 pos, bool limitCheck = true)
    {
        if (m_FitMinimumScaleEnable && limitCheck)
        {
            pos = CalcLimitPos(pos);
        }
    }

    /// <summary>
    /// ピンチ処理
    /// </summary>
    public void SetPinch(float scale)
    {
        if (m_ObjCtrlMap == null)
        {
            return;
        }
        Vector2 position = GetPosition();
        position = new Vector2(position.x * (1f / m_ObjCtrlMap.transform.localScale.x), position.y * (1f / m_ObjCtrlMap.transform.localScale.y));
        // Each axis is clamped separately from the pinch baseline times the ratio.
        m_ObjCtrlMap.transform.localScale = new Vector2(CalcLimitScale(m_preMapScale.x * scale), CalcLimitScale(m_preMapScale.y * scale));
        SetPosition(new Vector2(position.x, position.y), true);
    }

    /// <summary>
    /// 位置調整
    /// </summary>
    void SetPos()
    {
        // Keeps the widget's scaled collider covering the screen on each axis. If the collider is
        // smaller than the screen on an axis, the widget is centered at 0 on that axis.
        Vector3 localPosition = transform.localPosition;
        float x = localPosition.x;
        BoxCollider boxCollider = base.gameObject.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            // Z extent is left unscaled because only x and y are compared.
            Vector3 extent = new Vector3(boxCollider.size.x * transform.localScale.x, boxCollider.size.y * transform.localScale.y, boxCollider.size.z);
            // Converts screen pixels into the UI units used by localPosition.
            float pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
            Vector2 screenSize = new Vector2(Screen.width * pixelSizeAdjustment, Screen.height * pixelSizeAdjustment);
            bool snapped = false;
            // A gap on the right edge aligns the right edge of the collider with the screen. For
            // example, with a screen 1000 wide and a collider 1200 wide at x = 150, the left edge
            // -450 lies inside -500, so x becomes -500+600 = 100.
            if (screenSize.x / 2f > localPosition.x + extent.x / 2f)
            {
                snapped = true;
                x = screenSize.x / 2f - extent.x / 2f;
            }
            if (-(screenSize.x / 2f) < localPosition.x - extent.x / 2f)
            {
                x = -(screenSize.x / 2f) + extent.x / 2f;
                if (snapped)
                {
                    // Gaps on both sides mean the collider is narrower than the screen, so it is
                    // centered.
                    x = 0f;
                }
            }
            snapped = false;
            if (screenSize.y / 2f > localPosition.y + extent.y / 2f)
            {
                localPosition.y = screenSize.y / 2f - extent.y / 2f;
                snapped = true;
            }
            if (-(screenSize.y / 2f) < localPosition.y - extent.y / 2f)
            {
                localPosition.y = -(screenSize.y / 2f) + extent.y / 2f;
                // After the bottom snap, the second test is true when the collider is no taller
                // than the screen, and in that case the widget is centered.
                if (snapped || screenSize.y / 2f >= localPosition.y + extent.y / 2f)
                {
                    localPosition.y = 0f;
                }
            }
        }
        transform.localPosition = new Vector3(x, localPosition.y, localPosition.z);
    }

    /// <summary>
    /// スクリーンの回転
    /// </summary>
    void ChangeScreenOrientation()
    {
        // Landscape and LandscapeLeft rotate +90°, LandscapeRight rotates -90°, and other
        // orientations keep the current rotation.
        if (Screen.orientation == ScreenOrientation.Landscape || Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            transform.eulerAngles = new Vector3(0f, 0f, 90f);
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            transform.eulerAngles = new Vector3(0f, 0f, -90f);
        }
    }

    /// <summary>
    /// ドラッグ
    /// </summary>
    public void OnDrag(Vector2 delta)
    {
        if (!m_DragEnable)
        {
            return;
        }
        Vector3 localPosition = transform.localPosition;
        // The delta is added in local units, then SetPos re-clamps the position.
        transform.localPosition = new Vector3(localPosition.x + delta.x, localPosition.y + delta.y, localPosition.z);
        SetPos();
    }
}
