//Chạy như con sên (Slug): đi, quay lại ở mép, isKilled cho Animator: boss opossum (tag OpossumBoss)
public class OpossumBoss : Slug
{
}
