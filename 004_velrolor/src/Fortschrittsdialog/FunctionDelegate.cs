namespace velrolor.Fortschrittsdialog
{
	/// <summary>
	/// The start procedure the progress dialog calls once it is shown (the host resumes its worker
	/// thread there).
	/// </summary>
	public delegate uint FunctionDelegate();
}
