using UnityEngine;

//Đưa player về điểm hồi sinh sau khi chết
public class ManageRespawn : MonoBehaviour
{
    private PlayerMovement player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
    }

    public void Respawn()
    {
        player.transform.position = player.respawnPoint;
        player.isDie = false;
        player.countLive = 0;
        player.knockBackCount = 0;
    }
}
