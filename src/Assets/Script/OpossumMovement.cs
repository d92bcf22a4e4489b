//Chạy như con sên (Slug): đi, quay lại ở mép, isKilled cho Animator: chuột opossum khi leo lên boss cuối và giữa 2 cây (tag OpossumOther, BetweenOpossum)
public class OpossumMovement : Slug
{
}
