/*
 * Resizes a grid of five columns or five rows, and its items, to the size of its widget or panel.
 * Awake caches the widget, the grid and the starting size. Start picks one of three scaling modes,
 * and Update re-runs Start whenever the widget's width or height changes.
 */
using UnityEngine;

public class gridScaler : MonoBehaviour {
    private UIWidget widget;
    private UIGrid grid;
    public bool height;
    public UISprite[] sprites = new UISprite[5] ;
    public UIWidget[] widgets = new UIWidget[5] ;
    public UITexture[] textures = new UITexture[5];
    public float koef=1;
    private int startWidth;
    private int startHeight;

    // Use this for initialization
    void Awake()
    {
        widget = gameObject.GetComponent<UIWidget>();
        grid = gameObject.GetComponent<UIGrid>();
        startWidth = widget.width;
        startHeight = widget.height;
    }

    void Start () {
        grid.enabled = true;
        // Height mode wins; otherwise textures are scaled when the first texture slot is set, else
        // sprites.
        if(height) { ScaleHeight(); } else
        if (textures[0]!=null) {  ScaleTexture();
        }
        else { Scale(); }
	}

    void Update()
    {
        if(startWidth != widget.width)
        {
            startWidth = widget.width;
            Start();
        }
        if(startHeight != widget.height)
        {
            startHeight = widget.height;
            Start();
        }
    }

    [ContextMenu("Scale")]
    void Scale()
    {
        if (koef == 0) { koef = 1; }
        int cellWidth = gameObject.GetComponent<UIWidget>().width/5;
        gameObject.GetComponent<UIGrid>().cellWidth =cellWidth;
        gameObject.GetComponent<UIGrid>().Reposition();
        foreach (UISprite r in sprites)
        {
            // Width 500 gives cells of 100; with koef 4 each sprite is 100 - 25 = 75 wide. A koef
            // of 0 is treated as 1, which makes the width 0.
            r.width = (int)(cellWidth - cellWidth/koef);
        }
    }
    [ContextMenu("ScaleTexture")]
    void ScaleTexture()
    {
        // Uses 97 percent of the parent panel's width: a panel of 1000 gives 970 and cells of 194,
        // and koef 2 then makes each texture 97 wide.
        float bkWidth = transform.GetComponentInParent<UIPanel>().width - transform.GetComponentInParent<UIPanel>().width * 0.03f;
        gameObject.GetComponent<UIGrid>().cellWidth = bkWidth/5;
        if (koef == 0) { koef = 1; }
        float cellWidth = gameObject.GetComponent<UIGrid>().cellWidth;
        gameObject.GetComponent<UIGrid>().Reposition();
        foreach (UITexture r in textures)
        {
            r.width = (int)(cellWidth / koef);
        }
    }
    [ContextMenu("ScaleHeight")]
    void ScaleHeight()
    {
        if (koef == 0) { koef = 1; }
        int cellHeight = gameObject.GetComponent<UIWidget>().height / 5;
        gameObject.GetComponent<UIGrid>().cellHeight = cellHeight;
        gameObject.GetComponent<UIGrid>().Reposition();
        foreach (UIWidget r in widgets)
        {
            r.width = (int)(cellHeight - cellHeight / koef);
        }
    }
}
