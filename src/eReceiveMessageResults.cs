/// <summary>
/// Result codes of the collection answers: 0 is success, then the errors.
/// </summary>
public enum eReceiveMessageResults
{
	eRMR_OK = 0,
	eRMR_FAIL,
	eRMR_COLLECTION_COMPLETE_ALREADY,
	eRMR_COLLECTION_COMPLETE_MALLOC,
	eRMR_COLLECTION_COMPLETE_FULL,
}
