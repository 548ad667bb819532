namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The page of the UNI-7 scale's configuration screen a configuration field is shown on (the
	/// first flag of the field). The configuration dump prints it by name.
	/// </summary>
	public enum ConfigUni7UiPage : int
	{
		/// <summary>Not shown on a page</summary>
		None = 0,
		/// <summary>Page 1</summary>
		Page1 = 1,
		/// <summary>Page 2</summary>
		Page2 = 2,
		/// <summary>Page 3</summary>
		Page3 = 3,
		/// <summary>Page 4</summary>
		Page4 = 4,
		/// <summary>Page 5</summary>
		Page5 = 5,
		/// <summary>Page 6</summary>
		Page6 = 6,
		/// <summary>Page 7</summary>
		Page7 = 7,
		/// <summary>Page 8</summary>
		Page8 = 8,
		/// <summary>Page 9</summary>
		Page9 = 9,
		/// <summary>Page 10</summary>
		Page10 = 10,
	}
}
