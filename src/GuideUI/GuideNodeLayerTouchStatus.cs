namespace GuideUI
{
	/// <summary>
	/// Normal: a tap on the mask is passed on to the guide; Block: touches are held while the layer
	/// animates.
	/// </summary>
	public enum GuideNodeLayerTouchStatus
	{
		Normal,
		Block,
	}
}
