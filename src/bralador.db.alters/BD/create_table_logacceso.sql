CREATE TABLE `logacceso_tmp`(
  `IdUsuario` int(11) DEFAULT NULL,
  KEY `IdUsuario` (`IdUsuario`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_general_ci