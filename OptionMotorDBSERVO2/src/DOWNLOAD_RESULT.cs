/*
 * Result codes for a download, with zero meaning success and each later value a distinct failure.
 */
namespace OptionMotorDBSERVO2
{	
	public enum DOWNLOAD_RESULT
	{
		RESULT_OK = 0,
		RESULT_FILEOPEN,
		RESULT_WRONGFILE,
		RESULT_CMDFAILED,
		RESULT_NOTLOADED,
		RESULT_COMPAREFAIL
	}
}
