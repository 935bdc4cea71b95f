/*
 * Lists effect command and condition kinds as integer codes, from COMADMSEND at 0 up to SETGROUP
 * at 23, with NULL at -1 outside that range.
 */
namespace PrjElvinixXmlEditor
{
	// エフェクトコントロール用の列挙型
	public enum EN_USERCONTROL:int
	{
		NULL = -1,
		COMADMSEND = 0,
		COMEXE     = 1,
		COMIMG     = 2,
		COMIMGNE   = 3,
		COMNYA     = 4,
		COMNYANE   = 5,
		COMSWF     = 6,
		COMSWFNE   = 7,
		COMSEND    = 8,
		COMSND     = 9,
		COMSNDNE   = 10,
		COMTEXT    = 11,
		COMTIME    = 12,
		COMFILTER  = 13,
		COMNEXT    = 14,
		COMEXT     = 15,
		SETTIME    = 16,
		SETNO      = 17,
		SETUSERID  = 18,
		SETMAIL    = 19,
		SETCHAT    = 20,
		SETNAME    = 21,
		SETPREMIUM = 22,
		SETGROUP   = 23,
	}
}
