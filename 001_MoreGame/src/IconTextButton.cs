/*
 * Configures a button's icon, localized label, font size and click action, changing only the parts
 * whose arguments are given: a non-null sprite, a non-empty key, a non-zero size or a non-null
 * action.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ContainerCoreMain;

public class IconTextButton : MonoBehaviour {

	public Text btnName;
	public Image icon;

	public void Set(Sprite iconSprite = null, string nameKey = null, Action onClick = null,int fontSize = 0)
	{
		if (iconSprite) icon.sprite = iconSprite;
        if (!string.IsNullOrEmpty(nameKey))
        {
            btnName.text = I18N.Get(nameKey);
            btnName.font = I18N.Font(true);
        }
        if (fontSize != 0) btnName.fontSize = fontSize;
			
        if (onClick != null)
            gameObject.OnUpClick((o,p) => onClick());
	}
}
