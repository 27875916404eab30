/// <summary>
/// With sequential layout these fields span 2 + 2 + 4 × 5 = 24 bytes.
/// </summary>
[System.Serializable]
public struct _tagCMD_HEADER
{
	public ushort usCmdType;
	public ushort usAction;
	public uint usExtension;
	public uint usExtension_1;
	public uint usExtension_2;
	public uint usExtension_3;
	public uint usCmdDataSize;
};

struct _tagPACKAGE
{
	//this is size from uiSize to next command header
	private uint uiSize;
	//cmd number
	private uint uiCmdNum;
	private _tagCMD_HEADER stCmds;
};
