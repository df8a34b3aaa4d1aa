/*
 * A plain data holder pairing two strings, with no behavior.
 */
namespace Allemex.Communication.VO.P8.A0551E565 {

public class FileNmListVO {
    public string FileRteNm { get; set; }
    public string AtchFileNm { get; set; }
}
}
