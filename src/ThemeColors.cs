/*
 * Holds eight theme colours: background, foreground, border, hover, pressed, checked, disabled and
 * shadow. Each is read and written through an overloaded get/set method pair that only stores or
 * returns the field, with no checks and no change events.
 */
using System.Drawing;

internal sealed class ThemeColors
{
	/// <summary>
	/// No field has an initialiser, so any colour that was never set reads as Color.Empty.
	/// </summary>
	private Color backgroundColor;
	private Color foregroundColor;
	private Color borderColor;
	private Color hoverColor;
	private Color pressedColor;
	private Color checkedColor;
	private Color disabledColor;
	private Color shadowColor;

	public Color BackgroundColor()
	{
		return this.backgroundColor;
	}

	public void BackgroundColor(Color value)
	{
		this.backgroundColor = value;
	}

	public Color ForegroundColor()
	{
		return this.foregroundColor;
	}

	public void ForegroundColor(Color value)
	{
		this.foregroundColor = value;
	}

	public Color BorderColor()
	{
		return this.borderColor;
	}

	public void BorderColor(Color value)
	{
		this.borderColor = value;
	}

	public Color HoverColor()
	{
		return this.hoverColor;
	}

	public void HoverColor(Color value)
	{
		this.hoverColor = value;
	}

	public Color PressedColor()
	{
		return this.pressedColor;
	}

	public void PressedColor(Color value)
	{
		this.pressedColor = value;
	}

	public Color CheckedColor()
	{
		return this.checkedColor;
	}

	public void CheckedColor(Color value)
	{
		this.checkedColor = value;
	}

	public Color DisabledColor()
	{
		return this.disabledColor;
	}

	public void DisabledColor(Color value)
	{
		this.disabledColor = value;
	}

	public Color ShadowColor()
	{
		return this.shadowColor;
	}

	public void ShadowColor(Color value)
	{
		this.shadowColor = value;
	}
}
