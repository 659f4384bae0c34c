namespace Obsato.DotNetStandard.ViewModel.Input
{
	/// <summary>
	/// Transforms raw text input before it is stored.
	/// </summary>
	public interface IFormInputFormatter
	{
		#region Public Methods
		/// <summary>
		/// Format the specified string based on concrete implementation.
		/// <remarks>
		/// Here the shape of the data being formatted is known at compile time - so specific factory is accepted
		/// and difference concrete implementation expected
		/// </remarks>
		/// </summary>
		/// <param name="value">Input value.</param>
		string Format(string value);
		#endregion
	}
}
