// Stand-in for NGUI, the on-screen UI package: widgets only hold their state. Touches and button
// messages come from the host by SendMessage.
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public Color color = Color.white;
}

public class UISprite : UIWidget {
}

public class UILabel : UIWidget {
    public string text = "";
}

public class UITexture : UIWidget {
    public Texture mainTexture;
}

// A drag sets sliderValue, then sends functionName to eventReceiver.
public class UISlider : MonoBehaviour {
    public float sliderValue = 1f;
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
}

public class UIButton : MonoBehaviour {
}

public class UIPanel : MonoBehaviour {
}

public class UIRoot : MonoBehaviour {
    public int activeHeight = 720;
}

public class UIImageButton : MonoBehaviour {
    public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
}

public class UICamera : MonoBehaviour {
    public static Camera currentCamera;
    public static Vector2 lastTouchPosition;
}
