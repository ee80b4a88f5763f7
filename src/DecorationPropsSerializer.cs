using System;
using System.Collections;

/// <summary>
/// Decoration props serializer is used to serialize a decoration prop.
/// </summary>
public class DecorationPropsSerializer
{
	public DecorationPropsSerializer ()
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DecorationPropsSerializer"/> class.
	/// </summary>
	/// <param name="props">Props.</param>
	public DecorationPropsSerializer(Hashtable props)
	{
		propsData = props;
		// Stamped with local time when built from props. The parameterless constructor leaves
		// propsData null and appPauseTime at DateTime's default.
		appPauseTime = System.DateTime.Now;
	}

	/// <summary>
	/// Gets or sets the decoration props data.
	/// </summary>
	/// <value>The decoration props datat.</value>
	public Hashtable propsData { get; set; }

	/// <summary>
	/// Gets or sets the app pause time.
	/// </summary>
	/// <value>The app pause time.</value>
	public DateTime appPauseTime { get; set; }
}
