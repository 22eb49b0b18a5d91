public interface IUpdatableMatchTimer
{
}
