/*
 * Converts player-card numbers and enum values into display text and sprite names. Stat values
 * become letter grades, ordinal numbers get English suffixes, and card records and kinds become
 * strings from BCommonStringTBL or image names. All methods are static and keep no state.
 */
using UnityEngine;

public class IconConverter
{
	/// <summary>
	/// Grades on a 70/80/90 scale, with S only above 99. 100 gives S, 95 gives A, 85 gives B and 75
	/// gives C. Any value from 1 to 69 gives D, and 0 or below gives an empty string.
	/// </summary>
	public static string GetPitcherPositionValue(int value)
	{
		if (99 < value)					return "S";
		else if ((99 >= value) && (90 <= value))		return "A";
		else if ((90 > value) && (80 <= value))		return "B";
		else if ((80 > value) && (70 <= value))		return "C";
		else if (0 >= value)							return string.Empty;
		else										return "D";
	}

	/// <summary>
	/// Same scheme shifted ten lower, with S from 90 up. 90 gives S, 65 gives C, 1 to 59 give D,
	/// and 0 or below gives an empty string.
	/// </summary>
	public static string GetPitchValue(int value)
	{
		if (90 <= value)					return "S";
		else if ((90 > value) && (80 <= value))		return "A";
		else if ((80 > value) && (70 <= value))		return "B";
		else if ((70 > value) && (60 <= value))		return "C";
		else if (0 >= value)							return string.Empty;
		else											return "D";
	}

	/// <summary>
	/// Returns only the suffix for 1, 2 and 3; every other value, including 0, 11 or 22, gets TH.
	/// </summary>
	public static string GetBat(int bat)
	{
		switch(bat)
		{
		case 1:		return "ST";
		case 2 :	return "ND";
		case 3:	return "RD";
		default :				return "TH";
		}
	}

	/// <summary>
	/// BATS and OUTS share one string; a record not listed falls through to an empty string.
	/// </summary>
	public static string GetLastHitResult(PLAYERCARD_RECORD record)
	{
		switch(record)
		{
		case PLAYERCARD_RECORD.BATS :
		case PLAYERCARD_RECORD.OUTS :					return BCommonStringTBL.GetStringG(1090001);
		case PLAYERCARD_RECORD.HIT1 :					return BCommonStringTBL.GetStringG(1090002);
		case PLAYERCARD_RECORD.HIT2 :					return BCommonStringTBL.GetStringG(1090003);
		case PLAYERCARD_RECORD.HIT3 :					return BCommonStringTBL.GetStringG(1090004);
		case PLAYERCARD_RECORD.HOMERUN :				return BCommonStringTBL.GetStringG(1090005);
		case PLAYERCARD_RECORD.BALLS :					return BCommonStringTBL.GetStringG(1090006);
		case PLAYERCARD_RECORD.STRIKEOUTS :				return BCommonStringTBL.GetStringG(1090007);
		case PLAYERCARD_RECORD.SACRIFICE_HIT :			return BCommonStringTBL.GetStringG(1090008);
		case PLAYERCARD_RECORD.SACRIFICE_FLY :			return BCommonStringTBL.GetStringG(1090009);
		case PLAYERCARD_RECORD.DOUBLE_PLAY:				return BCommonStringTBL.GetStringG(1090010);
		}
		return string.Empty;
	}

	/// <summary>
	/// Like GetBat but prefixes the number: 2 gives 2ND and 4 gives 4TH. 21 gives 21TH, since only
	/// the values 1 to 3 are special-cased.
	/// </summary>
	public static string GetInning(int Inning)
	{
		switch(Inning)
		{
		case 1:  return Inning.ToString() + "ST";
		case 2 : 	return Inning.ToString() + "ND";
		case 3 :	return Inning.ToString() + "RD";
		default :	return Inning.ToString() + "TH";
		}
	}

	/// <summary>
	/// Each TEST_ kind maps to the same sprite as its regular kind. Bronze ignores bSE, and an
	/// unlisted kind returns an empty string.
	/// </summary>
	public static string GetKindImage( PLAYERCARD_KIND value, bool bSE )
	{
		switch( value )
		{
		case PLAYERCARD_KIND.BRONZE :
		case PLAYERCARD_KIND.TEST_BRONZE :			return "card_rank_regular_bronze";
		case PLAYERCARD_KIND.SILVER :
		case PLAYERCARD_KIND.TEST_SILVER :			if ( bSE == true )	return "card_rank_SE_silver";
			else				return "card_rank_regular_silver";
		case PLAYERCARD_KIND.GOLDEN :				
		case PLAYERCARD_KIND.TEST_GOLDEN :			if ( bSE == true )	return "card_rank_SE_gold";
			else				return "card_rank_regular_gold";
		case PLAYERCARD_KIND.PLATINUM :				
		case PLAYERCARD_KIND.TEST_PLATINUM :		if ( bSE == true )	return "card_rank_SE_platinum";
			else				return "card_rank_regular_platinum";
		case PLAYERCARD_KIND.SIGNATURE :			
		case PLAYERCARD_KIND.TEST_SIGNATURE :		if ( bSE == true )	return "card_rank_SE_signature";
			else				return "card_rank_regular_signature";
		case PLAYERCARD_KIND.BLACKEDITION :			
		case PLAYERCARD_KIND.TEST_BLACKEDITION :	if ( bSE == true )	return "card_rank_SE_black";	
			else				return "card_rank_regular_black";
		}
		return string.Empty;
	}

	/// <summary>
	/// Mirrors GetKindImage: with bSE, the string for key 1403014 is prepended to the kind name,
	/// and bronze ignores bSE. An unlisted kind returns a single space rather than an empty string.
	/// </summary>
	public static string GetKindString( PLAYERCARD_KIND value, bool bSE )
	{
		switch( value )
		{
		case PLAYERCARD_KIND.BRONZE :				
		case PLAYERCARD_KIND.TEST_BRONZE :			return BCommonStringTBL.GetStringG(1095039);
		case PLAYERCARD_KIND.SILVER :				
		case PLAYERCARD_KIND.TEST_SILVER :			if ( bSE == true )	return BCommonStringTBL.GetStringG(1403014) + BCommonStringTBL.GetStringG(1095040);
			else				return BCommonStringTBL.GetStringG(1095040);
		case PLAYERCARD_KIND.GOLDEN :				
		case PLAYERCARD_KIND.TEST_GOLDEN :			if ( bSE == true )	return BCommonStringTBL.GetStringG(1403014) + BCommonStringTBL.GetStringG(1095041);
			else				return BCommonStringTBL.GetStringG(1095041);
		case PLAYERCARD_KIND.PLATINUM :				
		case PLAYERCARD_KIND.TEST_PLATINUM :		if ( bSE == true )	return BCommonStringTBL.GetStringG(1403014) + BCommonStringTBL.GetStringG(1095042);
			else				return BCommonStringTBL.GetStringG(1095042);
		case PLAYERCARD_KIND.SIGNATURE :			
		case PLAYERCARD_KIND.TEST_SIGNATURE :		if ( bSE == true )	return BCommonStringTBL.GetStringG(1403014) + BCommonStringTBL.GetStringG(1095043);
			else				return BCommonStringTBL.GetStringG(1095043);
		case PLAYERCARD_KIND.BLACKEDITION :			
		case PLAYERCARD_KIND.TEST_BLACKEDITION :	if ( bSE == true )	return BCommonStringTBL.GetStringG(1403014) + BCommonStringTBL.GetStringG(7001410);
			else				return BCommonStringTBL.GetStringG(7001410);
		}
		return " ";
	}
}
