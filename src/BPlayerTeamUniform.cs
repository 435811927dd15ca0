/// <summary>
/// Holds one team uniform record (ids, name, dugout and photo strings, a year, mesh indices and
/// color ids) and derives a back-number type name from it. GetBackNumberTypeString reads mesh slot
/// 9 as a TEAM_UNIFORM_NUMBER_TYPE. It then uses the last decimal digit of the given body type to
/// return either that N_ variant's enum name or the matching F_ variant's name.
/// </summary>
public class BPlayerTeamUniform
{
	public uint m_UID;
	public string m_Name;
	public uint m_TeamUID;
	public string m_DugOut;
	public string m_UniformPhoto;

    public byte m_NameTexture_Condition;
    public ushort m_Year = 1900;

    /// <summary>
    /// Nineteen mesh slots; slot 9 is read by GetBackNumberTypeString as the back-number type.
    /// </summary>
    public int[] m_Mesh = new int[19];
	public uint[] m_ColorID = new uint[5];

    public string GetBackNumberTypeString(uint bodyType)
    {
        // Only the last decimal digit matters, e.g. a body type of 123 gives 3.
        uint number = bodyType % 10;
        switch ((TEAM_UNIFORM_NUMBER_TYPE)m_Mesh[9])
        {
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_A:        // 구단운영백넘버인 경우, 한자리수, 두자리수(A), 두자리수(F)
                {
                    // Digits 3 to 9 switch to the F_ variant and 0 to 2 keep the N_ one, e.g. body
                    // type 13 gives 3, so the result is "MUniform_Body_F_A".
                    if (2 < number)
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_A.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_A.ToString();

                }
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_B:        // 구단운영백넘버인 경우, 한자리수, 두자리수(B), 두자리수(F)
                {
                    if (2 < number)
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_B.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_B.ToString();
                }
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_C:        // 구단운영백넘버인 경우, 한자리수, 두자리수(C), 두자리수(F)
                {
                    if (2 < number)
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_C.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_C.ToString();
                }
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_D:        // 구단운영백넘버인 경우, 한자리수, 두자리수(D), 두자리수(F)
                {
                    if (2 < number)
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_D.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_D.ToString();
                }
            case TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_E:        // 구단운영백넘버인 경우, 한자리수, 두자리수(E), 두자리수(F)
                {
                    if (2 < number)
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_F_E.ToString();
                    else
                        return TEAM_UNIFORM_NUMBER_TYPE.MUniform_Body_N_E.ToString();
                }
            // Any other value in slot 9 yields null, so callers must handle a null name.
            default: return null;
        }
    }
}
