/*
 * Pairs message text with a MessageTipe, whose unset value 0 matches no named member.
 */
namespace rensanor.Models
{
    public class InfoMsg
    {
        public string MsgText { get; set; }
        public MessageTipe messageTipe { get; set; }
       
      
    }

    public enum MessageTipe
    {
        Success = 1,
        Alert = 2,
        Warning = 3,
        Info = 4
    }
}
