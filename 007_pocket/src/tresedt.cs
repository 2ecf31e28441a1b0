/// <summary>
/// Plain holders for a header record. It has integer and timestamp fields, three byte arrays
/// allocated at fixed lengths of 36, 32 and 36, an extension with two integers, and a wrapper that
/// allocates one of each part.
/// </summary>
public class tagTResHead
{
    public int iMagic;
    public int iVersion;
    public int iUnit;
    public int iCount;
    public int iResVersion;
    public long tCreateTime;

    public const int TRES_TRANSLATE_METALIB_HASH_LEN = 36;
    public byte[] szMetalibHash = new byte[TRES_TRANSLATE_METALIB_HASH_LEN];
    public const int TRES_ENCORDING_LEN = 32;
    public byte[] szResEncording = new byte[TRES_ENCORDING_LEN];
    public byte[] szContentHash = new byte[TRES_TRANSLATE_METALIB_HASH_LEN];            
}

public class tagTResHeadExt
{
    public int iDataOffset; 
    public int iBuff;
}

/// <summary>
/// Both parts are created with the wrapper, so its two fields are never null unless reassigned.
/// </summary>
public class tagTResHeadAll
{
    public tagTResHead stResHead = new tagTResHead();
    public tagTResHeadExt stResHeadExt = new tagTResHeadExt();
}
