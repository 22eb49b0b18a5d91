public class MessageBoxInfo
{
}
