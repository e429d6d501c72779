using UnityEngine;

/// <summary>
/// Attribute base with data-field and prefix strings, plus an atlas-region attribute.
/// </summary>
public abstract class SpineAttributeBase : PropertyAttribute {
	public string dataField = string.Empty;
	public string startsWith = string.Empty;
}
public class SpineAtlasRegion : PropertyAttribute {}
