//Chạy như con sên (Slug): đi, quay lại ở mép, isKilled cho Animator: chú chuột opossum (tag Opossum)
public class Opossum : Slug
{
}
