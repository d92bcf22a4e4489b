//Chạy như con sên (Slug): đi, quay lại ở mép, isKilled cho Animator: chuột opossum từ trên rơi xuống (tag OpossumTrigger)
public class OpossumTrap : Slug
{
}
