public class Status
{
    //tipos de caixa: as quatro direções (boxes[0..3]) e o coringa (boxes[4])
    public enum Type
    {
        Up,
        Down,
        Left,
        Right,
        JokerDoubleTip
    }
}
