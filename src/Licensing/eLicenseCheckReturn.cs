namespace BLASTPlanSystem.Licensing
{	
	/// <summary>
	/// Enumerates possible license checking outcomes.
	/// </summary>
	public enum eLicenseCheckReturn
	{
	
		/// <summary>
		/// License is Ok.
		/// </summary>
		OK = 0,
		
		/// <summary>
		/// License is out of date.
		/// </summary>
		OutOfDate = 1,
	
		/// <summary>
		/// License key does not validate.
		/// </summary>
		BadCode = 2,
	
		/// <summary>
		/// License bound to another machine.
		/// </summary>
		BadMachine = 3,
	
		/// <summary>
		/// License check found that the system clock has been wound back.
		/// </summary>
		DateWindBack = 4,
	
		/// <summary>
		/// Other erorr - infrastructure.
		/// </summary>
		OtherError = 5
	}

}
