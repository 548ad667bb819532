namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Specifications of an IZ scale.
	/// </summary>
	public enum ScaleSpecification
	{
		INDIVALUAL = 0,
		CHECKWEIGH = 1
	}
}
